public partial class NMHPVPMotions : NMHPVPMotionsBase
{
	internal partial class ShaCombo3Sequence
	{
		/// <summary>
		/// This writes a brand-new list into locals.steps and returns that same list. Anything still
		/// holding the old list keeps the old contents. Entries are added in a fixed order of nine.
		/// </summary>
		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			// If locals is null, this assignment throws NullReferenceException and nothing is
			// built. If owner is null, the throw comes from the next line instead, after
			// locals.steps already points at a new, empty list.
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			// The owner fields are read now, when Invoke runs, not when the sequence object is
			// made. Each call therefore uses whatever mwc through mwk hold at that moment. If a
			// constructor throws partway, locals.steps keeps the new, partly filled list.
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwc));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwd));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwe));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwf));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwg));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwh));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwi));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwj));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwk));
			// The returned reference is the same list stored in locals.steps. Adding to or
			// removing from it through either reference changes what the other sees.
			return locals.steps;
		}
	}

	/// <summary>
	/// Every Sha, Tou, Tame and Hissatsu sequence class below has this shape: a constructor that
	/// stores the closure and the owning NMHPVPMotions, and an Invoke that rebuilds locals.steps
	/// from a fixed run of owner fields, one MotionEvent per field.
	/// </summary>
	[System.Serializable]
	internal class ShaCombo4Sequence
	{
		/// <summary>
		/// This is shared state. Invoke writes its result list here, so other holders of the same
		/// SequenceClosure see the replacement.
		/// </summary>
		internal NMHPVPMotions.SequenceClosure locals;

		/// <summary>
		/// owner is the NMHPVPMotions whose fields mwm through mwu become the nine MotionEvents. It
		/// is only dereferenced inside Invoke.
		/// </summary>
		internal NMHPVPMotions owner;

		/// <summary>
		/// Both references are kept, not copied. locals is shared with whoever passed it, and
		/// Invoke overwrites its steps.
		/// </summary>
		public ShaCombo4Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			// Neither argument is checked for null here. A null locals or owner is accepted and
			// only fails once Invoke runs.
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			// This replaces locals.steps on the shared SequenceClosure instead of adding to it. When several
			// builders share one SequenceClosure, the list from the last Invoke called is the one left in
			// locals.steps.
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			// Each event's position in the list follows the order of these calls, so reordering
			// the lines reorders the returned sequence.
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwm));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwn));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwo));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwp));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwq));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwr));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mws));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwt));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwu));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds a nine-event list from owner fields mww through mxe, in that order.
	/// </summary>
	[System.Serializable]
	internal class ShaCombo5Sequence
	{
		/// <summary>
		/// Invoke only writes locals.steps before it reads it back. The closure's earlier steps
		/// value has no effect on the result, and a caller that kept that earlier list still sees
		/// its old contents.
		/// </summary>
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		/// <summary>
		/// Both arguments are stored as given with no null checks. A null locals fails on the first
		/// line of Invoke, and a null owner fails on the first Add.
		/// </summary>
		public ShaCombo5Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			// Example: calling Invoke twice yields two distinct lists of nine events each.
			// locals.steps ends up pointing at the second list, while the first keeps its own nine
			// entries.
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mww));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwx));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwy));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mwz));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxa));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxb));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxc));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxd));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxe));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds nine events from owner fields mxg through mxo.
	/// </summary>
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
			// A new MotionEvent is constructed for every field on every call, so no event object
			// from one Invoke appears in another call's list.
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxg));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxh));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxi));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxj));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxk));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxl));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxm));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxn));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxo));
			// After a successful call, locals.steps.Count is 9: index 0 holds the event for mxg
			// and index 8 the one for mxo.
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds nine events from owner fields mxq through mxy.
	/// </summary>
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
			// Nothing is appended to an existing list, so repeated calls never grow it past nine
			// entries. Each call starts again from an empty list.
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxq));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxr));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxs));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxt));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxu));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxv));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxw));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxx));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mxy));
			return locals.steps;
		}
	}

	/// <summary>
	/// Each Tou sequence builds eight events rather than the nine of the Sha ones. This one reads
	/// mya through myh.
	/// </summary>
	[System.Serializable]
	internal class TouCombo1Sequence
	{
		/// <summary>
		/// The closure is shared with whoever supplied it. Replacing its steps here is visible to
		/// every other holder of the same SequenceClosure.
		/// </summary>
		internal NMHPVPMotions.SequenceClosure locals;

		internal NMHPVPMotions owner;

		public TouCombo1Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			// With eight Adds the returned list has Count 8. Index 0 is the event for mya and
			// index 7 the one for myh.
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mya));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myb));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myc));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myd));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mye));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myf));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myg));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myh));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds eight events from owner fields myj through myq.
	/// </summary>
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
			// The list is built from scratch and the owner fields are read on each call. Changing
			// owner.myj between two calls therefore changes only the list made by the later call.
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myj));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myk));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myl));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mym));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myn));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myo));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myp));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myq));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds eight events from owner fields mys through myz.
	/// </summary>
	[System.Serializable]
	internal class TouCombo3Sequence
	{
		internal NMHPVPMotions.SequenceClosure locals;

		/// <summary>
		/// Each field value is handed directly to the MotionEvent constructor with no check in
		/// between.
		/// </summary>
		internal NMHPVPMotions owner;

		public TouCombo3Sequence(NMHPVPMotions.SequenceClosure locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mys));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myt));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myu));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myv));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myw));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myx));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myy));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.myz));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds eight events from owner fields mzb through mzi.
	/// </summary>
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
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			// The event for mzb ends up at index 0 and the one for mzi at index 7.
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzb));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzc));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzd));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mze));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzf));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzg));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzh));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzi));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds eight events from owner fields mzk through mzr.
	/// </summary>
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
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzk));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzl));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzm));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzn));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzo));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzp));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzq));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzr));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds eight events from owner fields mzt through naa; the run moves from the mz fields on
	/// to naa.
	/// </summary>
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
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzt));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzu));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzv));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzw));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzx));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzy));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.mzz));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.naa));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds eight events from owner fields nac through naj.
	/// </summary>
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
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nac));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nad));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nae));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.naf));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nag));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nah));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nai));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.naj));
			return locals.steps;
		}
	}

	/// <summary>
	/// The Tame sequences are shorter. This one builds six events from nal through naq.
	/// </summary>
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

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			// Six Adds follow, so a successful call returns a list with Count 6.
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nal));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nam));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nan));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nao));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nap));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.naq));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds six events from owner fields nar through naw.
	/// </summary>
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
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nar));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nas));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nat));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nau));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nav));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.naw));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds seven events from owner fields nax through nbd.
	/// </summary>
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
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			// After a successful call the list holds seven events, nax at index 0 through nbd at
			// index 6.
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nax));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nay));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.naz));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nba));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbb));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbc));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbd));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds seven events from owner fields nbe through nbk.
	/// </summary>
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
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbe));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbf));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbg));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbh));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbi));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbj));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbk));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds six events from owner fields nbl through nbq.
	/// </summary>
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
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbl));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbm));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbn));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbo));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbp));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbq));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds nine events from owner fields nbr through nbz.
	/// </summary>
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
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbr));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbs));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbt));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbu));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbv));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbw));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbx));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nby));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nbz));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds ten events from owner fields nca through ncj.
	/// </summary>
	[System.Serializable]
	internal class HissatsuAssassin2Sequence
	{
		internal NMHPVPMotions owner;

		internal NMHPVPMotions.SequenceClosure locals;

		/// <summary>
		/// The parameters come in the order owner, locals, the reverse of most sequence
		/// constructors here. Because the two types differ, passing them in the other order does
		/// not compile.
		/// </summary>
		public HissatsuAssassin2Sequence(NMHPVPMotions owner, NMHPVPMotions.SequenceClosure locals)
		{
			this.owner = owner;
			this.locals = locals;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nca));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncb));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncc));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncd));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nce));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncf));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncg));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nch));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nci));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncj));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds eight events from owner fields nck through ncr.
	/// </summary>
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
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nck));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncl));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncm));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncn));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nco));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncp));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncq));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncr));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds twelve events from owner fields ncs through ndd, the longest list built in this file.
	/// Like HissatsuAssassin2Sequence, its constructor takes owner before locals.
	/// </summary>
	[System.Serializable]
	internal class HissatsuAssassin4Sequence
	{
		internal NMHPVPMotions owner;

		internal NMHPVPMotions.SequenceClosure locals;

		public HissatsuAssassin4Sequence(NMHPVPMotions owner, NMHPVPMotions.SequenceClosure locals)
		{
			this.owner = owner;
			this.locals = locals;
		}

		public System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent> Invoke()
		{
			// Example: after a successful call locals.steps.Count is 12. Index 0 holds the event
			// for ncs and index 11 the one for ndd.
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncs));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nct));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncu));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncv));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncw));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncx));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncy));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ncz));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nda));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndb));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndc));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndd));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds nine events from owner fields nde through ndm.
	/// </summary>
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
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nde));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndf));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndg));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndh));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndi));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndj));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndk));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndl));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndm));
			return locals.steps;
		}
	}

	/// <summary>
	/// Builds ten events from owner fields ndn through ndw.
	/// </summary>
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
			locals.steps = new System.Collections.Generic.List<NMHPVPMotionsBase.MotionEvent>();
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndn));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndo));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndp));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndq));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndr));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.nds));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndt));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndu));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndv));
			locals.steps.Add(new NMHPVPMotionsBase.MotionEvent(owner.ndw));
			return locals.steps;
		}
	}

	/// <summary>
	/// Plays one particle effect on the bone named SholderR of env.loser()'s model, timed from
	/// times[index]. The work happens lazily, only when the sequence returned by Invoke is
	/// enumerated.
	/// </summary>
	[System.Serializable]
	internal class RightShoulderBlastStep
	{
		/// <summary>
		/// times is kept by reference and read only on the first MoveNext. Values written into the
		/// array after construction but before enumeration are the ones used.
		/// </summary>
		internal double[] times;

		/// <summary>
		/// index must be a valid position in times when enumeration starts. An out-of-range value
		/// throws IndexOutOfRangeException on the first MoveNext, not in this constructor.
		/// </summary>
		internal int index;

		public RightShoulderBlastStep(double[] times, int index)
		{
			this.times = times;
			this.index = index;
		}

		/// <summary>
		/// Invoke does no work itself: it wraps env and this step in a Generator, and nothing is
		/// created until that generator is enumerated.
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

			/// <summary>
			/// Each call returns a new Enumerator. Enumerating the same Generator twice therefore
			/// creates two EffectPlayers and plays the effect twice.
			/// </summary>
			public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
			{
				return new NMHPVPMotions.RightShoulderBlastStep.Generator.Enumerator(env, owner);
			}

			[System.Serializable]
			internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
			{
				/// <summary>
				/// Holds the player created in the setup branch of MoveNext. It is assigned once
				/// per enumerator and is not cleared afterwards.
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
				/// _state from the Boo base class drives a small state machine. Any value other
				/// than 1 or 2 runs the setup below, 2 leads to one last transition, and 1 means
				/// finished.
				/// </summary>
				public override bool MoveNext()
				{
					switch (_state)
					{
						// Any call after completion lands here and keeps returning false.
						case 1:
							return false;
						// This is the call after setup: the state moves to 1 and false is
						// returned. The setup path never runs a second time on the same
						// enumerator.
						case 2:
							YieldDefault(1);
							return false;
					}
					// A new EffectPlayer comes from env each time this branch runs. env must be
					// able to supply both the player and loser() at this point.
					effect = env.createEffectPlayer();
					// The start time is times[index], and the length is (start + 0.3) minus start:
					// about 0.3, subject to double rounding before the cast to float. Example:
					// times[index] = 2.0 gives start 2.0f and length 0.3f.
					effect.Play("Effects/Prefabs/PAR_BlastHitA", (float)owner.times[owner.index], (float)(owner.times[owner.index] + 0.3 - owner.times[owner.index]));
					// This bone name is the only difference from LeftShoulderBlastStep, which uses
					// SholderL. The string is passed exactly as written.
					effect.BoneName = "SholderR";
					// env.loser() is evaluated at this moment, so the model is whichever one it
					// returns when enumeration begins.
					effect.Model = env.loser().charModel;
					effect.Sticky = false;
					effect.OffsetOnBone = new UnityEngine.Vector3(0f, 0f, 0f);
					// Moves the enumerator to state 2 and returns YieldDefault's result. The
					// yielded value is not a computed time; the effect setup above is what this
					// step produces.
					return YieldDefault(2);
				}
			}
		}
	}

	/// <summary>
	/// Mirror of RightShoulderBlastStep using bone SholderL. The timing, model lookup and one-shot
	/// enumeration work the same way.
	/// </summary>
	[System.Serializable]
	internal class LeftShoulderBlastStep
	{
		internal double[] times;

		internal int index;

		/// <summary>
		/// times and index are stored as given. They are checked only by the array access on the
		/// first MoveNext.
		/// </summary>
		public LeftShoulderBlastStep(double[] times, int index)
		{
			this.times = times;
			this.index = index;
		}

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
				// As in the right-hand step, each enumeration gets its own Enumerator and
				// therefore its own EffectPlayer.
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

				public override bool MoveNext()
				{
					// The setup below runs only while _state is neither 1 nor 2. After it, the
					// states move 2 then 1, and MoveNext returns false from then on.
					switch (_state)
					{
						case 1:
							return false;
						case 2:
							YieldDefault(1);
							return false;
					}
					effect = env.createEffectPlayer();
					// Example: with times = {0.5, 1.2} and index 1, the effect plays from 1.2f for
					// about 0.3f. With index 2, this line throws IndexOutOfRangeException.
					effect.Play("Effects/Prefabs/PAR_BlastHitA", (float)owner.times[owner.index], (float)(owner.times[owner.index] + 0.3 - owner.times[owner.index]));
					effect.BoneName = "SholderL";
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
		/// <summary>
		/// index selects an entry of times. Nothing here checks it against times.Length or checks
		/// times for null.
		/// </summary>
		internal double[] times;

		internal int index;

		/// <summary>
		/// The array is stored by reference, so later writes to it by the caller are visible
		/// through times.
		/// </summary>
		public RejectSoundStep(double[] a, int b)
		{
			times = a;
			index = b;
		}

		/// <summary>
		/// Invoke is lazy in the same way as the blast steps: it only wraps env and this step in a
		/// new Generator.
		/// </summary>
		public System.Collections.Generic.IEnumerable<float> Invoke(NMHPVPMotionsBase.Env env)
		{
			return new NMHPVPMotions.RejectSoundStep.Generator(env, this);
		}

		[System.Serializable]
		internal sealed partial class Generator : Boo.Lang.GenericGenerator<float>
		{
			/// <summary>
			/// env is passed unchanged to every Enumerator this generator creates.
			/// </summary>
			internal NMHPVPMotionsBase.Env env;

			internal NMHPVPMotions.RejectSoundStep owner;

			public Generator(NMHPVPMotionsBase.Env env, NMHPVPMotions.RejectSoundStep self_)
			{
				this.env = env;
				owner = self_;
			}

			public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
			{
				// Each enumeration gets a new enumerator holding the same env and RejectSoundStep instance.
				return new NMHPVPMotions.RejectSoundStep.Generator.Enumerator(env, owner);
			}

			[System.Serializable]
			internal sealed partial class Enumerator : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
			{
				/// <summary>
				/// Every Enumerator keeps its own references to env and the owning RejectSoundStep.
				/// Separate enumerations therefore see the same times array and index.
				/// </summary>
				internal NMHPVPMotionsBase.Env env;

				internal NMHPVPMotions.RejectSoundStep owner;

				public Enumerator(NMHPVPMotionsBase.Env env, NMHPVPMotions.RejectSoundStep self_)
				{
					this.env = env;
					owner = self_;
				}
			}
		}
	}
}
