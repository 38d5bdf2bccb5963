/*
 * Download progress overlay built from a UI prefab. Create instantiates it. Start blocks all UI
 * camera input until destroyMe restores input and destroys the object. setProgress moves the bar
 * and updates the percentage text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class DownloadInfo : NMHBehaviour
{
	public bool でバッグてすと;
	public UISlider プログレスバー;
	public IUILabel タイトル;
	public IUILabel 説明;
	public IUILabel 進捗;
	public bool DebugTest
	{
		get
		{
			return this.でバッグてすと;
		}
		set
		{
			this.でバッグてすと = value;
		}
	}
	public UISlider ProgressBar
	{
		get
		{
			return this.プログレスバー;
		}
	}
	public IUILabel Title
	{
		get
		{
			return this.タイトル;
		}
	}
	public IUILabel Description
	{
		get
		{
			return this.説明;
		}
	}
	public IUILabel ProgressText
	{
		get
		{
			return this.進捗;
		}
	}
	public DownloadInfo()
	{
	}
	/// <summary>
	/// Throws AssertionFailedException if the prefab or its DownloadInfo component is missing.
	/// </summary>
	public static DownloadInfo Create()
	{
		GameObject gameObject = NMHBehaviour.instantiateResource("UI/DownloadInfo");
		if (!(gameObject != null))
		{
			throw new AssertionFailedException("o != null");
		}
		DownloadInfo component = gameObject.GetComponent<DownloadInfo>();
		if (!(component != null))
		{
			throw new AssertionFailedException("c != null");
		}
		return component;
	}
	public string DescriptionText
	{
		get
		{
			return this.Description.text;
		}
		set
		{
			this.Description.text = value;
		}
	}
	public void Start()
	{
		UICamera.disableAll();
		this.init();
	}
	/// <summary>
	/// Setting DebugTest runs the test animation once. The flag is cleared first, so the animation
	/// does not restart every frame.
	/// </summary>
	public void Update()
	{
		if (this.DebugTest)
		{
			this.DebugTest = false;
			this.StartCoroutine(this.testRoutine());
		}
	}
	/// <summary>
	/// Expects v from 0 to 1. The percentage is truncated, so 0.456 shows "45%".
	/// </summary>
	public void setProgress(float v)
	{
		this.ProgressBar.sliderValue = v;
		this.ProgressText.text = RuntimeServices.op_Addition((object)(int)(v * 100f), "%");
	}
	public void destroyMe()
	{
		UICamera.enableAll();
		UnityEngine.Object.Destroy(base.gameObject);
	}
	private void init()
	{
		this.setProgress(0f);
	}
	/// <summary>
	/// After one second, steps the bar from 0 to 100 percent, one percent per frame.
	/// </summary>
	private IEnumerator testRoutine()
	{
		this.setProgress(0f);
		yield return new WaitForSeconds(1f);
		for (int i = 0; i < 101; i++)
		{
			this.setProgress((float)i / 100f);
			yield return null;
		}
		yield break;
	}
}
