/*
 * Builds a seven-tab equipment picker where the player toggles up to ten items to sell, then
 * appends them to the shop's shared sell list when the footer button is pressed. Every tab gets
 * the same callback, whose predicate and toggle handler both read and write currentSelects, so an
 * item picked on one tab stays picked when another tab is shown. Open clears the selection and
 * wires the footer to finishSelect, so it must run before a selection can be finished.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using Boo.Lang;
using System.Linq;
using Boo.Lang.Runtime;

[Serializable]
public partial class ScreenSellSelect : ScreenItemSelectBase
{
	/// <summary>
	/// Items picked during the current opening of the screen, in pick order; select keeps it at ten
	/// or fewer and without duplicates.
	/// </summary>
	private Boo.Lang.List<SysaTra.APIRespEquipment> currentSelects;

	public ScreenSellSelect()
	{
		currentSelects = new Boo.Lang.List<SysaTra.APIRespEquipment>();
	}

	public override void Open()
	{
		this.NoButtonFilter = delegate(object eq)
		{
			return true;
		};
		currentSelects.Clear();

		// The id array is built once per Open from the sell list as it stands at that moment, and
		// the same array is handed to every tab.
		int[] n = (int[])Builtins.array(typeof(int), new ListingNumbers());

		EquipmentRetrieverToggle.CallbackSetting callback = (new EquipmentRetrieverToggle.CallbackSetting());

		// One callback object serves all tabs, so the selection state lives only in currentSelects
		// and not in the tabs.
		callback.predicator = isSelected;
		callback.buttonCallback = onToggle;

		addTab("斬撃", new EquipmentRetrieverToggle(EquipmentType.WEAPON_ASSASSIN, n, callback, ScreenGouseiSelect.SetListingItem));

		addTab("射撃", new EquipmentRetrieverToggle(EquipmentType.WEAPON_HITMAN, n, callback, ScreenGouseiSelect.SetListingItem));

		addTab("掴撃", new EquipmentRetrieverToggle(EquipmentType.WEAPON_GRAPPLER, n, callback, ScreenGouseiSelect.SetListingItem));

		addTab("アクセ", new EquipmentRetrieverToggle(EquipmentType.ARMOR_ACCESSORY, n, callback, ScreenGouseiSelect.SetListingItem));

		addTab("アウタ", new EquipmentRetrieverToggle(EquipmentType.ARMOR_OUTER, n, callback, ScreenGouseiSelect.SetListingItem));

		addTab("ボトム", new EquipmentRetrieverToggle(EquipmentType.ARMOR_PANTS, n, callback, ScreenGouseiSelect.SetListingItem));

		addTab("インナ", new EquipmentRetrieverToggle(EquipmentType.ARMOR_INNER, n, callback, ScreenGouseiSelect.SetListingItem));

		// The footer button runs finishSelect, which is the only path that moves the picks onto
		// the shop's sell list.
		base.Flow.tabWindow().enableCompositionFooter("売却品追加", finishSelect);

		initAtOpen("finish");
	}

	private void finishSelect()
	{
		IEnumerator<SysaTra.APIRespEquipment> enumerator = currentSelects.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				SysaTra.APIRespEquipment current = enumerator.Current;
				// The count is checked before each add, so appending continues until the sell list
				// holds more than 100 entries; any picks left after that are dropped.
				if (ScreenShop.SellEquips.Count > 100)
				{
					break;
				}

				ScreenShop.SellEquips.add(current);
			}
		}
		finally
		{
			// Mirrors what foreach does, releasing the enumerator even if add throws.
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		// The sell list is kept only after every pick has been appended, and only then does the
		// screen move on.
		ScreenShop.keepSellEquips();
		gotoNextScreen();
	}

	private bool isSelected(SysaTra.APIRespEquipment eq)
	{
		return currentSelects.Contains(eq);
	}

	private void onToggle(SysaTra.APIRespEquipment eq)
	{

		// A null item is ignored, so tapping an empty slot changes nothing.
		if (eq == null)
		{
			return;
		}

		// Toggling the same item twice returns the selection to where it was: the first tap adds
		// it and the second removes it.
		if (isSelected(eq))
		{
			deselect(eq);
		}
		else
		{
			select(eq);
		}

	}

	private void select(SysaTra.APIRespEquipment eq)
	{
		// With ten items already picked, an eleventh tap is silently ignored until one of them is
		// deselected.
		if (currentSelects.Count < 10 && !currentSelects.Contains(eq))
		{
			currentSelects.Add(eq);
		}
	}

	private void deselect(SysaTra.APIRespEquipment eq)
	{
		if (currentSelects.Contains(eq))
		{
			currentSelects.Remove(eq);
		}
	}

	[Serializable]
	internal sealed partial class ListingNumbers : GenericGenerator<int>
	{
		public ListingNumbers()
		{
		}

		public override IEnumerator<int> GetEnumerator()
		{
			return new Enumerator();
		}

		/// <summary>
		/// Yields the id of each equipment already on the shop's sell list, so the tabs leave those
		/// out.
		/// </summary>
		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<int>, IEnumerator
		{
			internal object[] listed;

			internal int index;

			public override bool MoveNext()
			{
				// The sell list is read on the first MoveNext rather than at construction, so the
				// ids reflect the list at the moment the array is built in Open.
				if (listed == null)
				{
					listed = ScreenShop.SellEquips.getData();
				}
				while (index < listed.Length)
				{
					// Entries that are not equipment are skipped without ending the enumeration.
					SysaTra.APIRespEquipment eq = listed[index++] as SysaTra.APIRespEquipment;
					if (eq != null)
					{
						return Yield(2, eq.id);
					}
				}
				YieldDefault(1);
				return false;
			}
		}
	}
}
