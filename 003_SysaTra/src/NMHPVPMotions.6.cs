public partial class NMHPVPMotions : NMHPVPMotionsBase
{
	internal partial class bem
	{
		/// <summary>
		/// This writes a brand-new list into nmg.nld and returns that same list. Anything still
		/// holding the old list keeps the old contents. Entries are added in a fixed order of nine.
		/// </summary>
		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			nmg.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			nmg.nld.Add(new CompilerGenerated.bzj(braritix.mwc));
			nmg.nld.Add(new CompilerGenerated.bzj(braritix.mwd));
			nmg.nld.Add(new CompilerGenerated.bzj(braritix.mwe));
			nmg.nld.Add(new CompilerGenerated.bzj(braritix.mwf));
			nmg.nld.Add(new CompilerGenerated.bzj(braritix.mwg));
			nmg.nld.Add(new CompilerGenerated.bzj(braritix.mwh));
			nmg.nld.Add(new CompilerGenerated.bzj(braritix.mwi));
			nmg.nld.Add(new CompilerGenerated.bzj(braritix.mwj));
			nmg.nld.Add(new CompilerGenerated.bzj(braritix.mwk));
			return nmg.nld;
		}
	}

	[System.Serializable]
	internal class ben
	{
		/// <summary>
		/// This is shared state. Invoke writes its result list here, so other holders of the same
		/// bdx see the replacement.
		/// </summary>
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		/// <summary>
		/// Both references are kept, not copied. locals is shared with whoever passed it, and
		/// Invoke overwrites its nld.
		/// </summary>
		public ben(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		/// <summary>
		/// This builds nine entries from owner's members in the order listed. Reordering the Add
		/// calls changes the order of the returned list.
		/// </summary>
		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			// This replaces locals.nld on the shared bdx instead of adding to it. When several
			// builders share one bdx, the list from the last Invoke called is the one left in
			// locals.nld.
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.mwm));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mwn));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mwo));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mwp));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mwq));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mwr));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mws));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mwt));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mwu));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class beo
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public beo(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.mww));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mwx));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mwy));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mwz));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxa));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxb));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxc));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxd));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxe));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bep
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public bep(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxg));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxh));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxi));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxj));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxk));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxl));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxm));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxn));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxo));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class beq
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public beq(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxq));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxr));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxs));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxt));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxu));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxv));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxw));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxx));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mxy));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class ber
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public ber(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		/// <summary>
		/// This builds eight entries. The count differs between builders, so callers must not
		/// assume a fixed length.
		/// </summary>
		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.mya));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myb));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myc));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myd));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mye));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myf));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myg));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myh));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bes
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public bes(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.myj));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myk));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myl));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mym));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myn));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myo));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myp));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myq));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bet
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public bet(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.mys));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myt));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myu));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myv));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myw));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myx));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myy));
			locals.nld.Add(new CompilerGenerated.bzj(owner.myz));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class beu
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public beu(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzb));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzc));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzd));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mze));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzf));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzg));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzh));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzi));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bev
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public bev(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzk));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzl));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzm));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzn));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzo));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzp));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzq));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzr));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bew
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public bew(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzt));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzu));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzv));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzw));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzx));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzy));
			locals.nld.Add(new CompilerGenerated.bzj(owner.mzz));
			locals.nld.Add(new CompilerGenerated.bzj(owner.naa));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bex
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public bex(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.nac));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nad));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nae));
			locals.nld.Add(new CompilerGenerated.bzj(owner.naf));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nag));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nah));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nai));
			locals.nld.Add(new CompilerGenerated.bzj(owner.naj));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bey
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public bey(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		/// <summary>
		/// This builds only six entries, fewer than most builders here.
		/// </summary>
		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.nal));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nam));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nan));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nao));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nap));
			locals.nld.Add(new CompilerGenerated.bzj(owner.naq));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bez
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public bez(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.nar));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nas));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nat));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nau));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nav));
			locals.nld.Add(new CompilerGenerated.bzj(owner.naw));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bfa
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public bfa(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.nax));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nay));
			locals.nld.Add(new CompilerGenerated.bzj(owner.naz));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nba));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbb));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbc));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbd));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bfb
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public bfb(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbe));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbf));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbg));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbh));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbi));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbj));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbk));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bfc
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public bfc(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbl));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbm));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbn));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbo));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbp));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbq));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bfd
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public bfd(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbr));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbs));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbt));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbu));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbv));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbw));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbx));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nby));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nbz));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bfe
	{
		internal NMHPVPMotions owner;

		internal NMHPVPMotions.bdx locals;

		/// <summary>
		/// The parameter order here is owner first and locals second, the reverse of most builders.
		/// Callers must pass the arguments in this order.
		/// </summary>
		public bfe(NMHPVPMotions owner, NMHPVPMotions.bdx locals)
		{
			this.owner = owner;
			this.locals = locals;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.nca));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncb));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncc));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncd));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nce));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncf));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncg));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nch));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nci));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncj));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bff
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public bff(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.nck));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncl));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncm));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncn));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nco));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncp));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncq));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncr));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bfg
	{
		internal NMHPVPMotions owner;

		internal NMHPVPMotions.bdx locals;

		/// <summary>
		/// The parameter order here is owner first and locals second, the reverse of most builders.
		/// Callers must pass the arguments in this order.
		/// </summary>
		public bfg(NMHPVPMotions owner, NMHPVPMotions.bdx locals)
		{
			this.owner = owner;
			this.locals = locals;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncs));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nct));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncu));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncv));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncw));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncx));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncy));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ncz));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nda));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndb));
			// This builds twelve entries, the longest list in this file.
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndc));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndd));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bfh
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public bfh(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.nde));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndf));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndg));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndh));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndi));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndj));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndk));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndl));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndm));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bfi
	{
		internal NMHPVPMotions.bdx locals;

		internal NMHPVPMotions owner;

		public bfi(NMHPVPMotions.bdx locals, NMHPVPMotions owner)
		{
			this.locals = locals;
			this.owner = owner;
		}

		public System.Collections.Generic.List<CompilerGenerated.bzj> Invoke()
		{
			locals.nld = new System.Collections.Generic.List<CompilerGenerated.bzj>();
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndn));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndo));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndp));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndq));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndr));
			locals.nld.Add(new CompilerGenerated.bzj(owner.nds));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndt));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndu));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndv));
			locals.nld.Add(new CompilerGenerated.bzj(owner.ndw));
			return locals.nld;
		}
	}

	[System.Serializable]
	internal class bfj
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

		public bfj(double[] times, int index)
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
			return new NMHPVPMotions.bfj.bfk(env, this);
		}

		[System.Serializable]
		internal sealed class bfk : Boo.Lang.GenericGenerator<float>
		{
			internal NMHPVPMotionsBase.Env env;

			internal NMHPVPMotions.bfj owner;

			public bfk(NMHPVPMotionsBase.Env env, NMHPVPMotions.bfj self_)
			{
				this.env = env;
				owner = self_;
			}

			public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
			{
				// A new enumerator is built on every GetEnumerator call. Enumerating the same
				// sequence twice therefore spawns the effect twice.
				return new NMHPVPMotions.bfj.bfk.bfl(env, owner);
			}

			[System.Serializable]
			internal sealed class bfl : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
			{
				/// <summary>
				/// This is set on the first step and kept only for the lifetime of this enumerator.
				/// </summary>
				internal EffectPlayer effect;

				internal NMHPVPMotionsBase.Env env;

				internal NMHPVPMotions.bfj owner;

				public bfl(NMHPVPMotionsBase.Env env, NMHPVPMotions.bfj self_)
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
	internal class bfm
	{
		/// <summary>
		/// The array is held by reference, not copied. Any write to the caller's array before the
		/// generator runs changes when the effect starts.
		/// </summary>
		internal double[] times;

		internal int index;

		public bfm(double[] times, int index)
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
			return new NMHPVPMotions.bfm.bfn(env, this);
		}

		[System.Serializable]
		internal sealed class bfn : Boo.Lang.GenericGenerator<float>
		{
			internal NMHPVPMotionsBase.Env env;

			internal NMHPVPMotions.bfm owner;

			public bfn(NMHPVPMotionsBase.Env env, NMHPVPMotions.bfm self_)
			{
				this.env = env;
				owner = self_;
			}

			public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
			{
				// A new enumerator is built on every GetEnumerator call. Enumerating the same
				// sequence twice therefore spawns the effect twice.
				return new NMHPVPMotions.bfm.bfn.bfo(env, owner);
			}

			[System.Serializable]
			internal sealed class bfo : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
			{
				internal EffectPlayer effect;

				internal NMHPVPMotionsBase.Env env;

				internal NMHPVPMotions.bfm owner;

				public bfo(NMHPVPMotionsBase.Env env, NMHPVPMotions.bfm self_)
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
	internal partial class bfp
	{
		internal double[] noo;

		internal int nop;

		/// <summary>
		/// The array is stored by reference, so later writes to it by the caller are visible
		/// through noo.
		/// </summary>
		public bfp(double[] a, int b)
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
			return new NMHPVPMotions.bfp.bfq(env, this);
		}

		[System.Serializable]
		internal sealed partial class bfq : Boo.Lang.GenericGenerator<float>
		{
			internal NMHPVPMotionsBase.Env noq;

			internal NMHPVPMotions.bfp nor;

			public bfq(NMHPVPMotionsBase.Env env, NMHPVPMotions.bfp self_)
			{
				noq = env;
				nor = self_;
			}

			public override System.Collections.Generic.IEnumerator<float> GetEnumerator()
			{
				// Each enumeration gets a new enumerator holding the same env and bfp instance.
				return new NMHPVPMotions.bfp.bfq.bfr(noq, nor);
			}

			[System.Serializable]
			internal sealed partial class bfr : Boo.Lang.GenericGeneratorEnumerator<float>, System.Collections.IEnumerator
			{
				internal NMHPVPMotionsBase.Env nos;

				internal NMHPVPMotions.bfp nou;

				public bfr(NMHPVPMotionsBase.Env env, NMHPVPMotions.bfp self_)
				{
					nos = env;
					nou = self_;
				}
			}
		}
	}
}
