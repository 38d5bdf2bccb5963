/*
 * Acts as a view helper for a screen: a controller fills its labels with text, wires its buttons
 * to Action callbacks and turns whole button groups on or off. Most members skip silently when
 * their inspector reference is unassigned. The bonus-point button starts hidden in Awake and
 * appears only once setStatusPoint supplies a value.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class MyroomInfo : MonoBehaviour
{
	public GameObject buttonBonusPoint;

	public UIMessageSender onBonusPoint;

	public GameObject weeklyRanking;

	public UILabel weeklyRankingText;

	public NMHLabel rankText;

	public UILabel eventRankingText;

	public UIMessageSender profileButton;

	public UIMessageSender gotsButton;

	public NMHLabel gotsButtonLabel;

	public UIMessageSender presentButton;

	public UIMessageSender tradeButton;

	public UIMessageSender vsButton;

	public GameObject vsButtonRoot;

	public UIMessageSender friendButton;

	public GameObject friendButtonRoot;

	public UIMessageSender rankButton;

	public UIMessageSender weeklyRankButton;

	/// <summary>
	/// Hides the bonus-point button at startup so it stays invisible until setStatusPoint is
	/// called.
	/// </summary>
	public void Awake()
	{
		if (buttonBonusPoint != null)
		{
			buttonBonusPoint.SetActiveRecursively(false);
		}
	}

	public void setWeeklyRankingText(string text)
	{
		if (weeklyRankingText != null)
		{
			weeklyRankingText.text = text;
		}
	}

	public void setRankText(string text)
	{
		if (rankText != null)
		{
			rankText.text = text;
		}
	}

	/// <summary>
	/// Unlike most members here this has no null check, so weeklyRanking must be assigned in the
	/// inspector.
	/// </summary>
	public void enableWeeklyRanking()
	{
		weeklyRanking.SetActiveRecursively(true);
	}

	public void disableWeeklyRanking()
	{
		weeklyRanking.SetActiveRecursively(false);
	}

	public void setEventRankingText(string text)
	{
		if (eventRankingText != null)
		{
			eventRankingText.text = text;
		}
	}

	public void setProfileButton(Action handler)
	{
		if (profileButton != null)
		{
			// The caller's handler is captured and run only when the sender fires; it is not
			// null-checked here, so it must be non-null by then.
			profileButton.SetHandler(null, delegate
			{
				handler();
			});
		}
	}

	public void setGotsButton(Action handler)
	{
		if (gotsButton != null)
		{
			gotsButton.SetHandler(null, delegate
			{
				handler();
			});
		}
	}

	public void setGotsButtonLabel(string s)
	{
		if (gotsButtonLabel != null)
		{
			gotsButtonLabel.text = s;
		}
	}

	/// <summary>
	/// Adds onto the current label text, so repeated calls accumulate; call setGotsButtonLabel
	/// first to reset it.
	/// </summary>
	public void appendGotsButtonLabel(string s)
	{
		if (gotsButtonLabel != null)
		{
			gotsButtonLabel.text = RuntimeServices.op_Addition(gotsButtonLabel.text, s);
		}
	}

	public void setPresentButton(Action handler)
	{
		if (presentButton != null)
		{
			presentButton.SetHandler(null, delegate
			{
				handler();
			});
		}
	}

	public void setTradeButton(Action handler)
	{
		if (tradeButton != null)
		{
			tradeButton.SetHandler(null, delegate
			{
				handler();
			});
		}
	}

	public void disableVsButton()
	{
		if (vsButtonRoot != null)
		{
			vsButtonRoot.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Shows the root and wires the handler independently, so either step still happens if the
	/// other reference is unassigned.
	/// </summary>
	public void enableVsButton(Action handler)
	{
		if (vsButtonRoot != null)
		{
			vsButtonRoot.SetActiveRecursively(true);
		}
		if (vsButton != null)
		{
			vsButton.SetHandler(null, delegate
			{
				handler();
			});
		}
	}

	public void setFriendButton(Action handler)
	{
		if (friendButton != null)
		{
			friendButton.SetHandler(null, delegate
			{
				handler();
			});
		}
	}

	public void hideFriendButton()
	{
		if (friendButtonRoot != null)
		{
			friendButtonRoot.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Reveals the bonus-point button and writes the value with a plus sign into its descendant
	/// named FontLabel, e.g. pt 5 shows "+5"; that child must exist and carry an NMHLabel.
	/// </summary>
	public void setStatusPoint(int pt)
	{
		if (buttonBonusPoint != null)
		{
			buttonBonusPoint.SetActiveRecursively(true);
			GameObject gameObject = NMHBehaviour.findGameObjectInDescendants(buttonBonusPoint, "FontLabel");
			gameObject.GetComponent<NMHLabel>().text = RuntimeServices.op_Addition("+", (object)pt);
		}
	}

	public void setRankButton(Action handler)
	{
		if (rankButton != null)
		{
			rankButton.SetHandler(null, delegate
			{
				handler();
			});
		}
	}

	public void setWeeklyRankButton(Action handler)
	{
		if (weeklyRankButton != null)
		{
			weeklyRankButton.SetHandler(null, delegate
			{
				handler();
			});
		}
	}
}
