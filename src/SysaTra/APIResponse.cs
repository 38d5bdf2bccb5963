/*
 * Exposes raw list members of deserialized API responses as typed sequences, each getter wrapping
 * the elements it finds. The getters are iterators, so nothing is read or cast until enumeration;
 * each pass casts the raw member again and builds new wrapper objects, and a null member throws
 * NullReferenceException only then. The integer lists unbox each element to int, so an element
 * boxed as another numeric type throws InvalidCastException; the other lists require every element
 * to be a Hashtable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

namespace SysaTra
{
	/// <summary>
	/// Turns each int in wants into an APIRespWantItem, creating one new object per element on
	/// every enumeration.
	/// </summary>
	[Serializable]
    public class APIRespWantsSet : APIResponseBaseClass
    {
        public IEnumerable<APIRespWantItem> weapons
        {
            get
            {
                foreach (int i in (IList)wants)
                {
                    yield return new APIRespWantItem(i);
                }
            }
        }
    }

	/// <summary>Payment result.</summary>
	[Serializable]
	public class APIRespPaymentResult : APIResponseBaseClass
	{
		/// <summary>
		/// Yields the ints in paymentResult as they are, without wrapping them.
		/// </summary>
		public IEnumerable<int> payment
		{
			get
			{
				foreach(int i in (IList)paymentResult)
				{
					yield return i;
				}
			}
		}
	}

    /// <summary>
    /// Reads the same member name, wants, and builds the same APIRespWantItem sequence as
    /// APIRespWantsSet.
    /// </summary>
    [Serializable]
    public class APIRespLogListGet : APIResponseBaseClass
    {
        public IEnumerable<APIRespWantItem> weapons
        {
            get
            {
                foreach (int i in (IList)wants)
                {
                    yield return new APIRespWantItem(i);
                }
            }
        }
    }

	/// <summary>
	/// Casts trading to ArrayList rather than IList, so any other IList implementation throws
	/// InvalidCastException on enumeration.
	/// </summary>
	[Serializable]
	public class APIRespTradeEnter : APIResponseBaseClass
	{
		public IEnumerable<APIRespTradeData> trades
		{
			get
			{
				foreach(Hashtable i in (ArrayList)trading)
				{
					yield return new APIRespTradeData(i);
				}
			}
		}
	}
	/// <summary>
	/// Works like APIRespTradeEnter but reads the member tradings, with the same ArrayList
	/// requirement.
	/// </summary>
	[Serializable]
	public class APIRespTradeLogGet : APIResponseBaseClass
	{
		public IEnumerable<APIRespTradeData> trades
		{
			get
			{
				foreach(Hashtable i in (ArrayList)tradings)
				{
					yield return new APIRespTradeData(i);
				}
			}
		}
	}
	
    /// <summary>
    /// Each trade entry is itself an APIRespTradeData, whose two getters turn the before and after
    /// offer lists into APIRespTradeItem sequences independently of each other.
    /// </summary>
    [Serializable]
    public class APIRespTradeData : APIResponseBaseClass
    {
        public IEnumerable<APIRespTradeItem> offerBefore
        {
            get
            {
                foreach (Hashtable i in (IList)offer_before)
                {
                    yield return new APIRespTradeItem(i);
                }
            }
        }
        public IEnumerable<APIRespTradeItem> offerAfter
        {
            get
            {
                foreach (Hashtable i in (IList)offer_after)
                {
                    yield return new APIRespTradeItem(i);
                }
            }
        }
    }

    /// <summary>
    /// Wraps each GameLogs table in an APIRespGameLog.
    /// </summary>
    [Serializable]
    public class APIRespGameLogListGet : APIResponseBaseClass
    {
        public IEnumerable<APIRespGameLog> Logs
        {
            get
            {
                foreach (Hashtable i in (IList)GameLogs)
                {
                    yield return new APIRespGameLog(i);
                }
            }
        }
    }

    /// <summary>
    /// Reads weapons but yields its entries as equipments, each wrapped in APIRespEquipment.
    /// </summary>
    [Serializable]
    public class APIRespEquipDoAuto : APIResponseBaseClass
    {
        public IEnumerable<APIRespEquipment> equipments
        {
            get
            {
                foreach (Hashtable i in (IList)weapons)
                {
                    yield return new APIRespEquipment(i);
                }
            }
        }
    }

    /// <summary>
    /// Wraps each prizeItemList table in an APIRespPrizeItem.
    /// </summary>
    [Serializable]
    public class APIRespTutorialEnd : APIResponseBaseClass
    {
        public IEnumerable<APIRespPrizeItem> prizeItems
        {
            get
            {
                foreach (Hashtable i in (IList)prizeItemList)
                {
                    yield return new APIRespPrizeItem(i);
                }
            }
        }
    }

    /// <summary>
    /// Both ranking responses build APIRespRanker from their own list, rankList here and
    /// rankVicinity in the next class, so the two yield the same element type.
    /// </summary>
    [Serializable]
    public class APIRespRankListGet : APIResponseBaseClass
    {
        public IEnumerable<APIRespRanker> Rankers
        {
            get
            {
                foreach(Hashtable data in (IList)rankList)
                {
                    yield return new APIRespRanker(data);
                }
            }
        }
    }

    [Serializable]
    public class APIRespRankVicinityGet : APIResponseBaseClass
    {
        public IEnumerable<APIRespRanker> Rankers
        {
            get
            {
                foreach(Hashtable data in (IList)rankVicinity)
                {
                    yield return new APIRespRanker(data);
                }
            }
        }
    }

    /// <summary>
    /// attackers and defenders read the separate lists attacker and defender and build
    /// APIRespEquipment independently, so enumerating one never touches the other.
    /// </summary>
    [Serializable]
    public class APIRespPvpPre : APIResponseBaseClass
    {
        public IEnumerable<APIRespEquipment> attackers
        {
            get
            {
                foreach (Hashtable data in (IList)attacker)
                {
                    yield return new APIRespEquipment(data);
                }
            }
        }
        public IEnumerable<APIRespEquipment> defenders
        {
            get
            {
                foreach (Hashtable data in (IList)defender)
                {
                    yield return new APIRespEquipment(data);
                }
            }
        }

    }

    /// <summary>
    /// Wraps each worldList table in an APIRespWorld.
    /// </summary>
    [Serializable]
    public class APIRespWorldListGet : APIResponseBaseClass
    {
        public IEnumerable<APIRespWorld> worlds
        {
            get
            {
                foreach (Hashtable data in (IList)worldList)
                {
                    yield return new APIRespWorld(data);
                }
            }
        }
    }
}
