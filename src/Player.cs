/*
 * Moves the player from virtual-stick, held-direction and keyboard input, keeps the shot spawn
 * point and one of four search colliders in line with the shown sprite, and fires at a fixed
 * interval while ammo lasts. Start restores the weapon, facing and position from PlayerPrefs.
 * Update then reads input, picks the direction from the sprite the animator shows, drives the
 * animator and fires through posi. The weapon buttons forward a switch to posi, and the damage
 * handlers pass infection to Kansenritu or knock the player back.
 */
using UnityEngine;


public class Player : MonoBehaviour {
	
	public float SPEED;    //移動スピード
	public Animator ani;　　//遷移アニメーション

    //慣性をつけるか
	public float axisX,axisY;

    //動作音
	public AudioSource audi;
	public AudioClip BUTUKARI_SE;
	public AudioClip Damage_SE;
	public AudioClip TAMAGIRE_SE;

    //弾の発射間隔
	public static float RateOfFire;
	/// <summary>
	/// timer counts held-fire time toward the next shot; timer2 counts time with fire released.
	/// </summary>
	public float timer,timer2;

    //弾発射場所
	public GameObject posi,up,down,left,right;

    //プレイヤーの美眉の向きによって変わる
	public Sprite[] playerRotation;
	public SpriteRenderer Psprit;
	public GameObject DeadPlayer;
	

    //慣性
	bool xa,ya;

    //感染率
	public GameObject Kansenritu;
	float dam;
	private Color c;

	//プレイヤーのスクリプト
	public PlayerItems script;
	//視野の範囲
	public BoxCollider2D[] searchArea;

	//コントローラー
	string PROTE;
	

	// Use this for initialization
	void Start () {
		
		 //セーブデータから持ち物や向いている方向、位置
		switch (PlayerPrefs.GetString("SOUBI")) {
		// Each listed SOUBI value sets the weapon index and saves its fire interval; any other
		// value leaves FireRate as saved before, or 0 if it was never saved.
		case "普通":
			action.WeaponNum = 0;
			PlayerPrefs.SetFloat("FireRate",0.5f);
			break;
		case "火焰喷射":
			action.WeaponNum = 1;
			PlayerPrefs.SetFloat("FireRate",0.3f);
			break;
		case "连射":
			action.WeaponNum = 2;
			PlayerPrefs.SetFloat("FireRate",0.2f);
			break;
		case "散弹枪":
			action.WeaponNum = 3;
			PlayerPrefs.SetFloat("FireRate",0.8f);
			break;
		}

		switch(PlayerPrefs.GetString("PlayerRotation")) {
		// Uses the sprite index Update maps to that direction (5 up, 8 down, 1 right, 3 left), so
		// posi and the search area agree from the first frame.
		case "UP":
			posi = up;
			Psprit.sprite = playerRotation[5];
			ani.SetTrigger("UP");
			break;
		case "DOWN":
			posi = down;
			Psprit.sprite = playerRotation[8];
			ani.SetTrigger("DOWN");
			break;
		case "RIGHT":
			posi = right;
			Psprit.sprite = playerRotation[1];
			ani.SetTrigger("RIGHT");
			break;
		case "LEFT":
			posi = left;
			Psprit.sprite = playerRotation[3];
			ani.SetTrigger("LEFT");
			break;
		}

		c = Psprit.color;

		// Missing keys read as 0, so the player starts at the origin.
		this.transform.position = new Vector3(PlayerPrefs.GetFloat("PlayerPositionX"),PlayerPrefs.GetFloat("PlayerPositionY"),0);
		RateOfFire = PlayerPrefs.GetFloat("FireRate");
     
        //仮想コントローラを０に
		UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetAxisZero("Horizontal");
		UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetAxisZero("Vertical");
	
	}

	void Update () {
        //移動アニメーション
		axisX = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
		axisY = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");

		//非仮想コントローラーを使っている場合

			switch (PROTE) {
			// The stick value is re-read every frame, so this is a per-frame offset: at 60 fps it
			// adds 0.25 to the axis.
			case "up":
				axisY += 15f * Time.deltaTime;
				break;
			case "down":
				axisY += -15f * Time.deltaTime;
				break;
			case "left":
				axisX += -15f * Time.deltaTime;
				break;
			case "right":
				axisX += 15f * Time.deltaTime;
				break;
			}
		//*** ここまで
		
		//それぞれ向いている方向の出現位置を決める
		if(Psprit.sprite == playerRotation[0] || Psprit.sprite == playerRotation[1]) {
			posi = right;
			searchArea[0].enabled = true;
			searchArea[1].enabled = false;
			searchArea[2].enabled = false;
			searchArea[3].enabled = false;
		}
		if(Psprit.sprite == playerRotation[2] || Psprit.sprite == playerRotation[3]) {
			posi = left;
			searchArea[0].enabled = false;
			searchArea[1].enabled = true;
			searchArea[2].enabled = false;
			searchArea[3].enabled = false;
		}
		if(Psprit.sprite == playerRotation[4] || Psprit.sprite == playerRotation[5] || Psprit.sprite == playerRotation[6]) {
			posi = up;
			searchArea[0].enabled = false;
			searchArea[1].enabled = false;
			searchArea[2].enabled = true;
			searchArea[3].enabled = false;
		}
		if(Psprit.sprite == playerRotation[7] || Psprit.sprite == playerRotation[8] || Psprit.sprite == playerRotation[9]) {
			posi = down;
			searchArea[0].enabled = false;
			searchArea[1].enabled = false;
			searchArea[2].enabled = false;
			searchArea[3].enabled = true;
		}
		//*** ここまで視野決め

        //アニメーションに値や、遷移を送信する
		if(axisX == 0 || axisY == 0){
			// Either axis being zero sets Stop, which covers all single-axis motion; the blocks
			// below clear it again when an allowed axis moves.
			ani.SetBool("Stop",true);
		}


		// An axis drives the animation only when xa (set by X) or a matching arrow key allows it;
		// when both axes pass, the Y block runs last and wins.
		if(xa == true || Input.GetKey ("left") || Input.GetKey ("right")) {
			if (Mathf.Abs (axisX) > 0f) {
				ani.SetFloat ("AxisX", axisX);
				ani.SetBool ("Stop", false);
				ani.SetFloat ("AxisY", 0f);
			}
		} else {
			ani.SetFloat ("AxisX",0f);
		}
        		
		if(ya == true || Input.GetKey ("up") || Input.GetKey ("down")) {
			if (Mathf.Abs (axisY) > 0f) {
				ani.SetFloat ("AxisY", axisY);
				ani.SetBool ("Stop", false);
				ani.SetFloat ("AxisX", 0f);
			}
		} else {
			ani.SetFloat ("AxisY",0f);
		}
		// Movement is not gated by xa, ya or the arrow keys.
		transform.position += new Vector3(axisX * SPEED * Time.deltaTime, axisY * SPEED * Time.deltaTime , 0);
		//*** 

		//プレイやーの弾の発射
		 if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Fire") || Input.GetButton("Jump")) {
			// Example with RateOfFire 0.5: holding fire shoots every 0.5 s while PlayerItems.TAMA
			// is above 0, then plays the empty sound at the same interval.
			timer += Time.deltaTime;
			if(timer >= RateOfFire) {
				if(PlayerItems.TAMA > 0) {
					posi.SendMessage("Fire",SendMessageOptions.DontRequireReceiver);
					PlayerItems.TAMA--;
				} else {
					//弾切れ
					audi.PlayOneShot(TAMAGIRE_SE);
				}
				timer = 0;
				timer2 = 0;
			}
			ani.SetBool("Stop2",true);
		} else {
			timer2 += Time.deltaTime;
			// After RateOfFire seconds released, timer is primed so the next press fires on its
			// first frame instead of waiting.
			if(timer2 >= RateOfFire) {
				timer = RateOfFire;
			}
			ani.SetBool("Stop2",false);
		}
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp ("Fire") || Input.GetButtonUp("Jump")) {
			ani.SetBool("Stop",true);
			axisX = 0;
			axisY = 0;
		}
        
	}

    //ボタンでの弾発射
	public void Bom() {  //弾を通常の弾にする
		// Each weapon button reaches only the spawn point for the current facing.
		posi.SendMessage("BOM",SendMessageOptions.DontRequireReceiver);
	}
	public void Enmakudan() {  //弾をこんらんの弾にする
		posi.SendMessage("ENMAKUDAN",SendMessageOptions.DontRequireReceiver);
	}
	public void Sibirenaifu() {  //弾を吹き消し粉の弾にする
		posi.SendMessage("SIBIRENAIFU",SendMessageOptions.DontRequireReceiver);
	}


	//プレイヤー向きを知らせるコントローラ
	void CONVERin(string Protate)
	{
		PROTE = Protate;
	}

	void CONVERout()
	{
		PROTE = null;
	}

	void OnTriggerEnter2D(Collider2D col)
	{  //レイヤーチェンジ
		if(col.tag == "LayerChange-") {
			Psprit.sortingOrder = -2;
		}
		if(col.tag == "LayerChange+") {
            Psprit.sortingOrder = 0;
		}
	}

    void OnCollisionEnter2D()
    {
        
    }

    //慣性ボタン
    public void X()
    {
        // X, Y and XY choose which axis may drive the walk animation; XY allows neither, leaving
        // only the arrow keys.
        xa = true;
        ya = false;
    }
    public void Y()
    {
        xa = false;
        ya = true;
    }
    public void XY()
    {
        xa = false;
        ya = false;
    }

    //******** ここからは下から プレイヤーがダメージを受ける・死ぬ時のイベントブロック

    void Damage(float damage)
    {
        dam = damage;  //感染率を設定
		Kansenritu.SendMessage("Damage",dam,SendMessageOptions.DontRequireReceiver);
    }

	void Damage2(GameObject enemy)
	{  //ダメージを受けて止まる
		// Pushes the player away by 15 × deltaTime of the gap: an enemy 1 unit to the right at 60
		// fps moves the player 0.25 units left.
		transform.position -= (enemy.transform.position - this.transform.position ) * 15f * Time.deltaTime;
		Psprit.color = Color.red;
		audi.PlayOneShot(Damage_SE,1.5f);
		Invoke("a",0.1f);
	}

	//元の色に戻す
	void a()
	{
		Psprit.color = c;
	}

    void Dead()
    {
        // The saved infection rate is deleted before the player object is destroyed.
        PlayerPrefs.DeleteKey("KANSENRITU");  //感染率のセーブをなくす
		Instantiate(DeadPlayer,transform.position,transform.rotation);  //プレイヤーの消滅エフェクト
		GameObject.Destroy(this.gameObject);  //プレイヤー消滅
    }
}
