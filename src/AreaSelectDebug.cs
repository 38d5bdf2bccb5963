/*
 * Waits 0.3 seconds, then fills the MissionSelectView singleton with an area, six mission entries
 * and a boss entry.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AreaSelectDebug : NMHBehaviour {

	public int エリア番号;
	
	public void Start () {
		StartCoroutine( main() );
	}

	IEnumerator main() {
		float wait = 0.3f;
		if( wait > 0 ) yield return new WaitForSeconds( wait );
		MissionSelectView s = MissionSelectView.Instance();
		s.AreaName = "ほげほげエリア";
		s.initArea( area );
		for( int j=0; j<6; ++j ) {
			int id = j;
			s.addMission( "i="+id, delegate( System.Object p ) {
			});
			// Markers 0 to 5 read "i=j" with j*10 percent, so 0% to 50%; the boss takes index 6.
			s.setMarkerInfo( j, "i="+id, id*10+"%" );
		}
		s.addBoss( delegate( System.Object p ) {
		});
		s.setMarkerInfo( 6, "BOSS!", string.Empty );
	}

	public int area {
		get {
			return エリア番号;
		}
	}

}
