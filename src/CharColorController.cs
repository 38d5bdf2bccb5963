/*
 * Tints parts of a character model through groups of materials picked by name prefix. init stores
 * the model and collects materials. Collection empties every group, instances all renderer
 * materials on the model and on what ExtensionModule.Children yields, and offers each material to
 * every group. changeColor then sets one shader color on each group in the row chosen by the color
 * type. materialGroups holds three rows. Rows 0 and 2 each have one group setting _Color. Row 1
 * has two groups: one sets _Color on one prefix set, the other sets _DecalColor on the other.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Compiler;
using Boo.Lang;
using Boo.Lang.Runtime;
using Boo.Lang.PatternMatching;
using Boo.Lang.Compiler.Ast;
using Boo.Lang.Compiler.IO;
using Boo.Lang.Compiler.Pipelines;

[System.Serializable]
public class CharColorController
{
	private UnityEngine.GameObject _model;

	/// <summary>
	/// A material can join groups in more than one row. A name starting with "PLC_FCE" matches
	/// group [0][0] and group [1][1], so type 0 sets its _Color and type 1 sets its _DecalColor.
	/// </summary>
	protected CharColorController.MaterialGroup[][] materialGroups = new CharColorController.MaterialGroup[][]{new CharColorController.MaterialGroup[]{new CharColorController.MaterialGroup(new string[]{"PLC_FCE", "PLC_UBD", "PLCW_FCE", "PLCW_UBD"}, "_Color")}, new CharColorController.MaterialGroup[]{new CharColorController.MaterialGroup(new string[]{"PLC_HIR", "PLCW_HIR"}, "_Color"), new CharColorController.MaterialGroup(new string[]{"PLC_FCE", "PLCW_FCE"}, "_DecalColor")}, new CharColorController.MaterialGroup[]{new CharColorController.MaterialGroup(new string[]{"PLC_EYE", "PLCW_EYE"}, "_Color")}};

	public void init(UnityEngine.GameObject model)
	{
		CharColorController self_ = this;
		// initColor already collects when the model is set, and CollectMaterials starts by
		// emptying the groups. The second collection therefore replaces the first rather than
		// adding to it.
		_model = model;
		self_.initColor();
		self_.CollectMaterials();
	}

	public void initColor()
	{
		CharColorController self_ = this;

		// A null model returns here without emptying the groups, unlike CollectMaterials.
		if (_model == null)
			return;

		self_.CollectMaterials();
	}

	public void changeColor(MaterialColorType type, UnityEngine.Color color)
	{
		int i;

		// The type is cast to int and used as a row index, so it must name one of the three rows.
		// Every group in that row receives the same color.
		for (i = 0; i < ((System.Array)materialGroups[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)materialGroups, (int)type)]).Length; ++i)
			((CharColorController.MaterialGroup)materialGroups[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)materialGroups, (int)type)][Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)materialGroups[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)materialGroups, (int)type)], i)]).setColor(color);
	}

	private void CollectMaterials()
	{
		CharColorController self_ = this;

		// clear all material variables
		int i;

		for (i = 0; i < ((System.Array)materialGroups).Length; ++i)
		{
			CharColorController.MaterialGroup[] ud_1;
			int i_1;
			ud_1 = materialGroups[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)materialGroups, i)];

			for (i_1 = 0; i_1 < ((System.Array)ud_1).Length; ++i_1)
				((CharColorController.MaterialGroup)materialGroups[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)materialGroups, i)][Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)materialGroups[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)materialGroups, i)], i_1)]).clear();
		}

		// With no model, every group stays empty, so changeColor changes nothing.
		if (_model == null)
			return;
		
		GameObject[] o_;
		o_ = new GameObject[]{_model};
		int i_2;
		int i_3;
		Material[] mats_;
		int l;

		for (l = 0; l < ((System.Array)o_).Length; ++l)
		{
			for (i_2 = 0, mats_ = self_.getAllMaterials(o_[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)o_, l)]); i_2 < ((System.Array)mats_).Length; ++i_2)
			{
				// Each material is offered to every group in every row rather than stopping at the
				// first match, which is what allows one material into several groups.
				for (i_3 = 0; i_3 < ((System.Array)materialGroups).Length; ++i_3)
				{
					CharColorController.MaterialGroup[] ud_3;
					int i_5;
					ud_3 = materialGroups[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)materialGroups, i_3)];

					for (i_5 = 0; i_5 < ((System.Array)ud_3).Length; ++i_5)
						((CharColorController.MaterialGroup)materialGroups[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)materialGroups, i_3)][Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)materialGroups[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)materialGroups, i_3)], i_5)]).checkAndAdd(mats_[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)mats_, i_2)]);
				}
			}
		}
	}

	/// <summary>
	/// Returns this object's renderer materials first, then the results of recursing into each
	/// object from ExtensionModule.Children, in that order.
	/// </summary>
	private UnityEngine.Material[] getAllMaterials(UnityEngine.GameObject obj)
	{
		CharColorController self_ = this;
		UnityEngine.Material[] mats_;
		int count_;
		mats_ = new UnityEngine.Material[0];
		Renderer[] self_1;
		Material[] src_1;
		string[] names_;
		int i_;
		int j_;
		GameObject child_;
		int l;

		for (l = 0, self_1 = obj.GetComponents<Renderer>(); l < self_1.Length; ++l)
		{
			src_1 = self_1[l].sharedMaterials;
			// names_ matches src_1 in length, so slot i always refers to material i. A null
			// material or one without a shader leaves its slot null, and the second loop skips it.
			names_ = new string[((UnityEngine.Material[])src_1).Length];

			for (i_ = 0, count_ = ((System.Array)src_1).Length; i_ < count_; ++i_)
			{
				if (((UnityEngine.Material[])src_1)[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)src_1, i_)] == null || ((UnityEngine.Material[])src_1)[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)src_1, i_)].shader == null)
					continue;
				
				names_[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)names_, i_)] = ((UnityEngine.Material[])src_1)[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)src_1, i_)].shader.name;
			}

			for (j_ = 0, count_ = ((System.Array)src_1).Length; j_ < count_; ++j_)
			{
				if (names_[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)names_, j_)] == (string)null)
					continue;
				
				// Each shared material's shader is swapped for whatever Shader.Find returns for
				// its name. This happens before .materials is read below, so the copies made there
				// carry the swapped shader.
				src_1[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)src_1, j_)].shader = UnityEngine.Shader.Find(names_[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)names_, j_)]);
			}

			// Only instanced materials go into the list. Reading .materials creates
			// per-renderer copies, and those copies are what changeColor then tints.
			mats_ = (Material[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(UnityEngine.Material), mats_, self_1[l].materials);
		}

		IEnumerator<GameObject> enumerable = ExtensionModule.Children(obj).GetEnumerator();

		try
		{
			while (enumerable.MoveNext())
			{
				child_ = enumerable.Current as GameObject;
				mats_ = (Material[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(UnityEngine.Material), mats_, self_.getAllMaterials(child_));
			}
		}
		finally
		{
			((IDisposable)enumerable).Dispose();
		}

		return mats_;
	}

	[System.Serializable]
	public class MaterialGroup
	{
		/// <summary>
		/// Holds only non-null, distinct materials, since add is the one place that fills it.
		/// </summary>
		private Boo.Lang.List<UnityEngine.Material> materials = new Boo.Lang.List<UnityEngine.Material>();

		private Boo.Lang.List<string> matprefixes = new Boo.Lang.List<string>();

		/// <summary>
		/// The name of the shader color property that setColor writes, such as "_Color" or
		/// "_DecalColor".
		/// </summary>
		private string colorName;

		public MaterialGroup(string _matprefix, string _colorName)
		{
			matprefixes.Add(_matprefix);
			colorName = _colorName;
		}

		public MaterialGroup(string[] _matprefixes, string _colorName)
		{
			int ud_1;
			string[] ud_2;
			ud_2 = _matprefixes;

			for (ud_1 = 0; ud_1 < ((System.Array)ud_2).Length; ++ud_1)
				matprefixes.Add(ud_2[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)ud_2, ud_1)]);
			
			colorName = _colorName;
		}

		public void clear()
		{
			ExtensionModule.ClearAndTrim<UnityEngine.Material>(materials);
		}

		public void @add(UnityEngine.Material m)
		{
			if (m != null && ! materials.Contains(m))
				materials.Add(m);
		}

		public void checkAndAdd(UnityEngine.Material m)
		{
			CharColorController.MaterialGroup self_ = this;

			if (m == null)
				return;
			
			IEnumerator<string> iterator = matprefixes.GetEnumerator();

			try
			{
				while (iterator.MoveNext())
				{
					string matprefix = iterator.Current as string;

					// The scan stops at the first prefix that matches. "PLCW_FCE_01" does not
					// start with "PLC_FCE", because W and _ differ, so it matches only the PLCW
					// prefix.
					if (m.name.StartsWith(matprefix))
					{
						self_.@add(m);
						break;
					}
				}
			}
			finally
			{
				((IDisposable)iterator).Dispose();
			}
		}

		public void setColor(UnityEngine.Color col)
		{
			IEnumerator<UnityEngine.Material> iterator = materials.GetEnumerator();

			try
			{
				while (iterator.MoveNext())
				{
					UnityEngine.Material m = iterator.Current as UnityEngine.Material;

					// Unity's == also treats a destroyed material as null, so one destroyed since
					// collection is skipped.
					if (m != null)
						m.SetColor(colorName, col);
				}
			}
			finally
			{
				((IDisposable)iterator).Dispose();
			}
		}

		public void dump()
		{
			string matprefix;
			IEnumerator<string> iterator = matprefixes.GetEnumerator();

			try
			{
				while (iterator.MoveNext())
				{
					matprefix = iterator.Current as string;
				}
			}
			finally
			{
				((IDisposable)iterator).Dispose();
			}

			UnityEngine.Material m;
			IEnumerator<UnityEngine.Material> iterator_1 = materials.GetEnumerator();

			try
			{
				while (iterator_1.MoveNext())
				{
					m = iterator_1.Current as UnityEngine.Material;
				}
			}
			finally
			{
				((IDisposable)iterator_1).Dispose();
			}
		}

	}

}
