/*
 * Runs an endlessly scrolling stage built from copies of one prefab. Each copy gets a
 * StageControlPart that points back here and reads its speed and removal limit. Each copy then
 * moves itself and is destroyed once it passes limitX. This controller only decides when to place
 * new copies. It does so by adding up the distance travelled and comparing it against limits.
 * Those limits are derived from times in seconds.
 */
using UnityEngine;

[System.Serializable]
public class StageControl : NMHBehaviour
{
  public GameObject ステージオブジェクト;
  public float 速さ = 5.0f;
  public float 消す時間 = 28.3f;

	public Vector3 初期位置1 = new Vector3(-58.7f, 0.0f, 12.5f);
	public Vector3 初期位置2 = new Vector3(50.0f, 0.0f, 12.5f);
	public Vector3 spawn位置 = new Vector3(50.0f, 0.0f, 12.5f);
	public float spawn開始時間 = 21.75f;
	public float spawn繰り返し時間 = 21.75f;

  public GameObject stage {
    get
    {
      return ステージオブジェクト;
    }
  }

  public float speed
  {
    get
    {
      return 速さ;
    }
    set
    {
      速さ = value;
    }
  }

	public float delete {
    get
    {
      return 消す時間;
    }
    set
    {
      消す時間 = value;
    }
  }

	public Vector3 initPos1 {
    get
    {
      return 初期位置1;
    }
    set
    {
      初期位置1 = value;
    }
  }

  public Vector3 initPos2 {
    get
    {
      return 初期位置2;
    }
    set
    {
      初期位置2 = value;
    }
  }

  public Vector3 spawnPos {
    get
    {
      return spawn位置;
    }
    set
    {
      spawn位置 = value;
    }
  }

	public float spawnTime {
    get
    {
      return spawn開始時間;
    }
    set
    {
      spawn開始時間 = value;
    }
  }

	public float spawnRepTime {
    get
    {
      return spawn繰り返し時間;
    }
    set
    {
      spawn繰り返し時間 = value;
    }
  }

	public float limitX;
	public float progress;
	public float spawn1stLimit;
	public float spawnRepLimit;
	public float nextSpawnLimit;
  private int initStep;

	public void Awake()
  {
		// Times are turned into distances once, using the speed at Awake. With the defaults,
		// limitX = -28.3 * 5 = -141.5 and spawn1stLimit = 21.75 * 5 = 108.75. Changing speed later
		// does not update these limits.
		limitX = -delete * speed;
		spawn1stLimit = spawnTime * speed;
		spawnRepLimit = spawnRepTime * speed;
		nextSpawnLimit = spawn1stLimit;
		initStep = 0;
	}

	public void Start()
  {
	}

	public void Spawn()
  {
		createPart(spawnPos, transform.rotation);
	}

	private GameObject createPart(Vector3 pos, Quaternion rot)
  {
		var newStage = (GameObject) GameObject.Instantiate(stage);

		newStage.transform.position = new Vector3(pos.x, pos.y, pos.z);
		newStage.transform.rotation = new Quaternion(rot.x, rot.y, rot.z, rot.w);

    var spawn = ExtensionModule.SetComponent<StageControlPart>(newStage);
    // Creation stops with an assertion exception if no StageControlPart was obtained.
    if (spawn == null) throw new Boo.Lang.Runtime.AssertionFailedException("c != null");

		spawn.controller = this;
    return newStage;
	}

	public void Update()
  {
    // Only the second Update places the two starting parts. The first Update and every later one
    // add distance instead.
    initStep++;
		switch (initStep)
    {
			case 2:
				createPart(initPos1, transform.rotation);
				createPart(initPos2, transform.rotation);
				break;
			default:
				progress += speed * Time.deltaTime;
				// Progress is reset to 0 rather than reduced by the limit, so any overshoot is
				// dropped. After the first spawn, the repeat limit applies. With the defaults, a
				// spawn comes every 21.75 seconds.
				if (!(nextSpawnLimit > progress))
        {
					progress = 0;
					nextSpawnLimit = spawnRepLimit;
					Spawn();
				}
				break;
		}
	}
}
