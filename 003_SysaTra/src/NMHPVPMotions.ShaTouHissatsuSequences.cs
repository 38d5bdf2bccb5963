public partial class NMHPVPMotions : NMHPVPMotionsBase
{
	internal partial class ShaCombo3Sequence
	{
		/// <summary>
		/// This writes a brand-new list into nmg.nld and returns that same list. Anything still
		/// holding the old list keeps the old contents. Entries are added in a fixed order of nine.
		/// </summary>
		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			nmg.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			nmg.nld.Add(new NMHPVPMotionsBase.MotionEvent(nmh.mwc));
			nmg.nld.Add(new NMHPVPMotionsBase.MotionEvent(nmh.mwd));
			nmg.nld.Add(new NMHPVPMotionsBase.MotionEvent(nmh.mwe));
			nmg.nld.Add(new NMHPVPMotionsBase.MotionEvent(nmh.mwf));
			nmg.nld.Add(new NMHPVPMotionsBase.MotionEvent(nmh.mwg));
			nmg.nld.Add(new NMHPVPMotionsBase.MotionEvent(nmh.mwh));
			nmg.nld.Add(new NMHPVPMotionsBase.MotionEvent(nmh.mwi));
			nmg.nld.Add(new NMHPVPMotionsBase.MotionEvent(nmh.mwj));
			nmg.nld.Add(new NMHPVPMotionsBase.MotionEvent(nmh.mwk));
			return nmg.nld;
		}
	}

	[System.Serializable]
	internal class ShaCombo4Sequence
	{
		/// <summary>
		/// This is shared state. Invoke writes its result list here, so other holders of the same
		/// SequenceClosure see the replacement.
		/// </summary>
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		/// <summary>
		/// Both references are kept, not copied. locals is shared with whoever passed it, and
		/// Invoke overwrites its nld.
		/// </summary>
		public ShaCombo4Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		/// <summary>
		/// This builds nine entries from owner's members in the order listed. Reordering the Add
		/// calls changes the order of the returned list.
		/// </summary>
		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			// This replaces locals.nld on the shared SequenceClosure instead of adding to it. When several
			// builders share one SequenceClosure, the list from the last Invoke called is the one left in
			// locals.nld.
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwm));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwn));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwo));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwp));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwq));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwr));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mws));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwt));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwu));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class ShaCombo5Sequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public ShaCombo5Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mww));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwx));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwy));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwz));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxa));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxb));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxc));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxd));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxe));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class ShaCombo6Sequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public ShaCombo6Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxg));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxh));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxi));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxj));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxk));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxl));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxm));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxn));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxo));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class ShaCombo7Sequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public ShaCombo7Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxq));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxr));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxs));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxt));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxu));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxv));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxw));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxx));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxy));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class TouCombo1Sequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public TouCombo1Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		/// <summary>
		/// This builds eight entries. The count differs between builders, so callers must not
		/// assume a fixed length.
		/// </summary>
		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mya));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myb));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myc));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myd));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mye));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myf));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myg));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myh));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class TouCombo2Sequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public TouCombo2Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myj));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myk));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myl));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mym));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myn));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myo));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myp));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myq));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class TouCombo3Sequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public TouCombo3Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mys));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myt));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myu));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myv));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myw));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myx));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myy));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.myz));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class TouCombo4Sequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public TouCombo4Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzb));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzc));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzd));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mze));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzf));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzg));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzh));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzi));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class TouCombo5Sequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public TouCombo5Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzk));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzl));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzm));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzn));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzo));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzp));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzq));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzr));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class TouCombo6Sequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public TouCombo6Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzt));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzu));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzv));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzw));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzx));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzy));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzz));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.naa));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class TouCombo7Sequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public TouCombo7Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nac));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nad));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nae));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.naf));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nag));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nah));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nai));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.naj));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class TameDefaultSequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public TameDefaultSequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		/// <summary>
		/// This builds only six entries, fewer than most builders here.
		/// </summary>
		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nal));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nam));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nan));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nao));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nap));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.naq));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class TameAssassinSequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public TameAssassinSequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nar));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nas));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nat));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nau));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nav));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.naw));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class TameHitmanSequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public TameHitmanSequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nax));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nay));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.naz));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nba));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbb));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbc));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbd));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class TameGrapplerSequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public TameGrapplerSequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbe));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbf));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbg));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbh));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbi));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbj));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbk));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class HissatsuDefaultSequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public HissatsuDefaultSequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbl));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbm));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbn));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbo));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbp));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbq));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class HissatsuAssassin1Sequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public HissatsuAssassin1Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbr));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbs));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbt));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbu));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbv));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbw));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbx));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nby));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbz));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class HissatsuAssassin2Sequence
	{
		internal NMHPVPMotions owner;

		internal NMHPVPMotions.SequenceClosure locals;

		/// <summary>
		/// The parameter order here is owner first and locals second, the reverse of most builders.
		/// Callers must pass the arguments in this order.
		/// </summary>
		public HissatsuAssassin2Sequence(NMHPVPMotions owner, NMHPVPMotions.SequenceClosure locals)
		{
			this.owner = owner;
			this.locals = locals;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nca));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncb));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncc));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncd));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nce));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncf));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncg));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nch));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nci));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncj));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class HissatsuAssassin3Sequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public HissatsuAssassin3Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nck));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncl));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncm));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncn));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nco));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncp));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncq));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncr));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class HissatsuAssassin4Sequence
	{
		internal NMHPVPMotions owner;

		internal NMHPVPMotions.SequenceClosure locals;

		/// <summary>
		/// The parameter order here is owner first and locals second, the reverse of most builders.
		/// Callers must pass the arguments in this order.
		/// </summary>
		public HissatsuAssassin4Sequence(NMHPVPMotions owner, NMHPVPMotions.SequenceClosure locals)
		{
			this.owner = owner;
			this.locals = locals;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncs));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nct));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncu));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncv));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncw));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncx));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncy));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncz));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nda));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndb));
			// This builds twelve entries, the longest list in this file.
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndc));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndd));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class HissatsuAssassin5Sequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public HissatsuAssassin5Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nde));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndf));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndg));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndh));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndi));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndj));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndk));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndl));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndm));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class HissatsuAssassin6Sequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public HissatsuAssassin6Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndn));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndo));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndp));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndq));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndr));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.nds));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndt));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndu));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndv));
			locals.nld.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndw));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class RightShoulderBlastStep
	{
		/// <summary>
		/// The array is held by reference, not copied. Any write to the caller's array before the
		/// generator runs changes when the effect starts.
		/// </summary>
		internal double[] times;

		/// <summary>
		/// The index is read only when MoveNext runs, not here. It must be a valid position in
		/// times at that point.
		/// </summary>
		internal int index;

		public RightShoulderBlastStep(double[] times, int index)
		{
			this.times = times;
			this.index = index;
		}

		/// <summary>
		/// The env is captured here and used only once the sequence is enumerated. Calling Invoke
		/// on its own spawns nothing.
		/// </summary>
		public System.Collections.Generic.IEnumerable<float> Invoke(NMHPVPMotionsBase.Env env)
		{
			return new NMHPVPMotions.RightShoulderBlastStep.Generator(env, this);
		}

		[System.Serializable]
		internal sealed class Generator : Boo.Lang.GenericGenerator<float>
		{
			internal NMHPVPMotionsBase.Env env;

			internal NMHPVPMotions.RightShoulderBlastStep owner;

			public Generator(NMHPVPMotionsBase.Env env, NMHPVPMotions.RightShoulderBlastStep self_)
			{
				this.env = env;
				owner = self_;
			}

			public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
			{
				// A new enumerator is built on every GetEnumerator call. Enumerating the same
				// sequence twice therefore spawns the effect twice.
				return new NMHPVPMotions.RightShoulderBlastStep.Generator.Enumerator(env, owner);
			}

			[System.Serializable]
			internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
			{
				/// <summary>
				/// This is set on the first step and kept only for the lifetime of this enumerator.
				/// </summary>
				internal EffectPlayer effect;

				internal NMHPVPMotionsBase.Env env;

				internal NMHPVPMotions.RightShoulderBlastStep owner;

				public Enumerator(NMHPVPMotionsBase.Env env, NMHPVPMotions.RightShoulderBlastStep self_)
				{
					this.env = env;
					owner = self_;
				}

				/// <summary>
				/// This is a three-state generator. On the first call, _state is neither 1 nor 2,
				/// so the code falls through, builds and configures one effect, and yields a single
				/// default float, leaving _state at 2. The second call moves to state 1 and reports
				/// the end. Every later call returns false at once. As a result, one enumeration
				/// spawns exactly one effect.
				/// </summary>
				public override bool MoveNext()
				{
					switch (_state)
					{
						case 1:
							return false;
						case 2:
							// Both steps are needed. Going to state 1 before returning false makes
							// any further MoveNext calls end without running the spawning code
							// again.
							YieldDefault(1);
							return false;
					}
					// Each first step creates a new effect player from the environment. Nothing
					// here reuses or releases an earlier one.
					effect = env.createEffectPlayer();
					// The third argument always works out to about 0.3, because times[index] is
					// added and then subtracted again. For times[index] = 1.25 the effect starts
					// at 1.25 and runs for (1.25 + 0.3 - 1.25) = 0.3, give or take double
					// rounding, before the float cast. The start time follows the stored time, but
					// the length does not. If index is outside the array, this line throws before
					// any effect settings are applied.
					effect.Play("Effects/Prefabs/PAR_BlastHitA", (float)owner.times[owner.index], (float)(owner.times[owner.index] + 0.3 - owner.times[owner.index]));
					// The bone is found by this exact string. It must match the bone name in the
					// character model exactly as written.
					effect.BoneName = "SholderR";
					// The loser is looked up when the generator first steps, not when the routine
					// is built. The spark attaches to whichever character is the loser at that
					// moment.
					effect.Model = env.loser().charModel;
					// With Sticky off and a zero offset, the spark is placed right on the bone.
					effect.Sticky = false;
					effect.OffsetOnBone = new UnityEngine.Vector3(0f, 0f, 0f);
					return YieldDefault(2);
				}
			}
		}
	}

	[System.Serializable]
	internal class LeftShoulderBlastStep
	{
		/// <summary>
		/// The array is held by reference, not copied. Any write to the caller's array before the
		/// generator runs changes when the effect starts.
		/// </summary>
		internal double[] times;

		internal int index;

		public LeftShoulderBlastStep(double[] times, int index)
		{
			this.times = times;
			this.index = index;
		}

		/// <summary>
		/// The env is captured here and used only once the sequence is enumerated. Calling Invoke
		/// on its own spawns nothing.
		/// </summary>
		public System.Collections.Generic.IEnumerable<float> Invoke(NMHPVPMotionsBase.Env env)
		{
			return new NMHPVPMotions.LeftShoulderBlastStep.Generator(env, this);
		}

		[System.Serializable]
		internal sealed class Generator : Boo.Lang.GenericGenerator<float>
		{
			internal NMHPVPMotionsBase.Env env;

			internal NMHPVPMotions.LeftShoulderBlastStep owner;

			public Generator(NMHPVPMotionsBase.Env env, NMHPVPMotions.LeftShoulderBlastStep self_)
			{
				this.env = env;
				owner = self_;
			}

			public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
			{
				// A new enumerator is built on every GetEnumerator call. Enumerating the same
				// sequence twice therefore spawns the effect twice.
				return new NMHPVPMotions.LeftShoulderBlastStep.Generator.Enumerator(env, owner);
			}

			[System.Serializable]
			internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
			{
				internal EffectPlayer effect;

				internal NMHPVPMotionsBase.Env env;

				internal NMHPVPMotions.LeftShoulderBlastStep owner;

				public Enumerator(NMHPVPMotionsBase.Env env, NMHPVPMotions.LeftShoulderBlastStep self_)
				{
					this.env = env;
					owner = self_;
				}

				/// <summary>
				/// This follows the same three-state pattern as the right-shoulder routine. The
				/// first call spawns one effect and yields once, the second call ends the sequence,
				/// and later calls return false.
				/// </summary>
				public override bool MoveNext()
				{
					switch (_state)
					{
						case 1:
							return false;
						case 2:
							YieldDefault(1);
							return false;
					}
					effect = env.createEffectPlayer();
					// The third argument always works out to about 0.3, because times[index] is
					// added and then subtracted again. For times[index] = 2.0 the effect plays
					// from 2.0 for roughly 0.3. An index outside the array throws here.
					effect.Play("Effects/Prefabs/PAR_BlastHitA", (float)owner.times[owner.index], (float)(owner.times[owner.index] + 0.3 - owner.times[owner.index]));
					// The bone is found by this exact string. It must match the bone name in the
					// character model exactly as written.
					effect.BoneName = "SholderL";
					// The loser is looked up when the generator first steps. The effect attaches
					// to whichever character is the loser at that moment.
					effect.Model = env.loser().charModel;
					effect.Sticky = false;
					effect.OffsetOnBone = new UnityEngine.Vector3(0f, 0f, 0f);
					return YieldDefault(2);
				}
			}
		}
	}

	[System.Serializable]
	internal partial class RejectSoundStep
	{
		internal double[] noo;

		internal int nop;

		/// <summary>
		/// The array is stored by reference, so later writes to it by the caller are visible
		/// through noo.
		/// </summary>
		public RejectSoundStep(double[] a, int b)
		{
			noo = a;
			nop = b;
		}

		/// <summary>
		/// As with the timed routines above, the env is captured and the sequence is built lazily.
		/// Nothing runs until it is enumerated.
		/// </summary>
		public System.Collections.Generic.IEnumerable<float> Invoke(NMHPVPMotionsBase.Env env)
		{
			return new NMHPVPMotions.RejectSoundStep.Generator(env, this);
		}

		[System.Serializable]
		internal sealed partial class Generator : Boo.Lang.GenericGenerator<float>
		{
			internal NMHPVPMotionsBase.Env noq;

			internal NMHPVPMotions.RejectSoundStep nor;

			public Generator(NMHPVPMotionsBase.Env env, NMHPVPMotions.RejectSoundStep self_)
			{
				noq = env;
				nor = self_;
			}

			public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
			{
				// Each enumeration gets a new enumerator holding the same env and RejectSoundStep instance.
				return new NMHPVPMotions.RejectSoundStep.Generator.Enumerator(noq, nor);
			}

			[System.Serializable]
			internal sealed partial class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
			{
				internal NMHPVPMotionsBase.Env nos;

				internal NMHPVPMotions.RejectSoundStep nou;

				public Enumerator(NMHPVPMotionsBase.Env env, NMHPVPMotions.RejectSoundStep self_)
				{
					nos = env;
					nou = self_;
				}
			}
		}
	}
}
