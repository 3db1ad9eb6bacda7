/*
 * Drives a boss enemy that wanders in random straight runs until it is hit or alerted, then chases
 * its target, and launches one of two attack kinds timed by its own animation frames. Update runs
 * in a fixed order: the open attack window, then movement, the death check, and last the attack
 * starters. The message handlers change flags, timers, Life and colour that Update reads, and the
 * delayed calls a, a2 and b undo them. Stop halts chase movement and blocks new attacks, while
 * AttackStop closes the attack window.
 */
using UnityEngine;

public class EnemyBOSS :MonoBehaviour {

    public bool FLAGon;

	public int Life;     //敵のライフ　Lifeが0になると消滅

	public float Speed;　　//移動スピード

	/// <summary>
	/// Signed speed actually applied: wandering sets it to plus or minus Speed, chasing sets it to
	/// Speed × 2.
	/// </summary>
	private float speed;  //実際の移動スピード


	//オーディオ系
	public AudioSource audi;

	public AudioClip Damage_SE;
	public AudioClip UMEKIGOE_SE;
	//***
	private Color c;     //敵の色を変えるなどに使用
	
	public GameObject DeadEnemy;


    //敵の行動系
	bool axisx;      //X軸移動
	bool axisy;     //Y軸移動
	bool On;	   //追尾＆常時移動の切り替え
	/// <summary>
	/// timer counts up to time, a random 1 or 2 seconds, after which the wander direction or the
	/// chase speed is re-rolled.
	/// </summary>
	float timer;   //追尾＆常時移動時間計算
	float time;    //追尾＆常時移動時間計算
	GameObject target;  //追尾対象の設定
	GameObject pla;		//説明不要
	public Animator ani;   //説明不要
	/// <summary>
	/// Vector from this enemy to the target, not normalised, so chase speed grows with distance; it
	/// keeps its last value while target is null.
	/// </summary>
	Vector3 Dis;

	bool Stop;   //歩行アニメーションを止める

	//*****


	//攻撃アニメーション
	bool AttackStop;  //攻撃禁止
	//Attack攻撃ON
	public float Attacktime;     //攻撃禁止時間
    //Attack2攻撃ON
	public float Attacktime2;    //攻撃禁止時間
	public SpriteRenderer Esprit;
	public Sprite[] EnemyRotation;  //攻撃前のスプライト
	public Sprite[] EnemyRotation2;  //攻撃後のスプライト
	/// <summary>
	/// Needs at least four entries, matched by index to the first four sprites of EnemyRotation and
	/// EnemyRotation2.
	/// </summary>
	public GameObject[] AttackPosi;  //攻撃位置　こちらを変えると攻撃位置が変わる
	//***

	//攻撃ON系
	bool Attackon;  //攻撃ON
	bool Attack2on;   //攻撃2ON
	//***

	//攻撃のクールタイム
	float Attacktimer;
	//***


	public GameObject EnemyAttackEffect;  //クローンが生成される対象
	public float runspeed = 1f;  //追尾時の移動倍率
	/// <summary>
	/// Atime is the wait before the next Attack2; it starts at 0.1 s so the first one comes almost
	/// at once, and is re-rolled after each.
	/// </summary>
	private float offtimer = 5f,Atime = 0.1f;  //Atimeは攻撃のクールタイム


	void Start () {
		c = Esprit.color;
	
	}
	void Update () {

		offtimer += Time.deltaTime;
		// offtimer starts at 5, so the first frame is already past it; Konran resets it to 0, and
		// for the next 5 seconds On is forced false, dropping the chase.
		if(offtimer <= 5) {
			On = false;
		}


		//攻撃2が使えるとき
		if (AttackStop == false && Attack2on == true) {  //攻撃禁止の状態を解除して攻撃2が使える場合
			//スプライトに価値生成するオブジェクトを変更
			if (Esprit.sprite == EnemyRotation2[0]) {
				Instantiate(EnemyAttackEffect, AttackPosi[0].transform.position, AttackPosi[0].transform.rotation);  //Instantiateでオブジェクトを生成する
				AttackStop = true;  //攻撃禁止になるようにする
			} else if (Esprit.sprite == EnemyRotation2[1]) {
				Instantiate(EnemyAttackEffect, AttackPosi[1].transform.position, AttackPosi[1].transform.rotation);
				AttackStop = true;
			} else if (Esprit.sprite == EnemyRotation2[2]) {
				Instantiate(EnemyAttackEffect, AttackPosi[2].transform.position, AttackPosi[2].transform.rotation);
				AttackStop = true;
			} else if (Esprit.sprite == EnemyRotation2[3]) {
				Instantiate(EnemyAttackEffect, AttackPosi[3].transform.position, AttackPosi[3].transform.rotation);
				AttackStop = true;
			}

			//攻撃1が使えるとき
		} else if (AttackStop == false && Attackon == true) {
			if (Esprit.sprite == EnemyRotation[0]) {
				AttackPosi[0].SendMessage("Attack", SendMessageOptions.DontRequireReceiver);  //攻撃1の座標オブジェクトに攻撃許可を送る
				AttackStop = true;  //攻撃禁止になるようにする
			} else if (Esprit.sprite == EnemyRotation[1]) {
				AttackPosi[1].SendMessage("Attack", SendMessageOptions.DontRequireReceiver);
				AttackStop = true;
			} else if (Esprit.sprite == EnemyRotation[2]) {
				AttackPosi[2].SendMessage("Attack", SendMessageOptions.DontRequireReceiver);
				AttackStop = true;
			} else if (Esprit.sprite == EnemyRotation[3]) {
				AttackPosi[3].SendMessage("Attack", SendMessageOptions.DontRequireReceiver);
				AttackStop = true;
			}
		}
		//***
		
		//通常の場合
		if (On == false) {
			timer += Time.deltaTime;  //時間計測
			if (timer >= time) {  //時間計測が一定以上のとき
                // Integer Random.Range excludes the max, so Ra and Rb are 0 to 4: Ra of 3 or 4
                // (two in five) gives a negative speed, Rb of 3 or 4 picks X movement, else Y;
                // time becomes 1 or 2 seconds.
                int Ra = Random.Range (0, 5);  //方向設定
				int Rb = Random.Range (0, 5);  //方向設定
				time = Random.Range (1,3);  //設定
				if(Ra > 2)  {  //方向設定
					speed = -Speed;
				} else {
					speed = Speed;
				}
				if(Rb > 2)  { //方向設定
					axisx = true;
					axisy = false;
				} else {
					axisx = false;
					axisy = true;
				}
				timer = 0;
			} 
			if(axisx == true) {   //X軸を移動できる場合
				ani.SetFloat("axisX",speed);    //speedをアニメーションフラグに代入してアニメーションを自動で行う
				ani.SetFloat("axisY",0); 
				transform.position += transform.right  * speed * Time.deltaTime;
			}
			if(axisy == true) {   //Y軸を移動できる場合
				ani.SetFloat("axisX",0);
				ani.SetFloat("axisY",speed); 
				transform.position += transform.up * speed * Time.deltaTime;
			}
		//追尾の場合
		} else {
			timer += Time.deltaTime; //経過時間をtimerに加算
			if (timer >= time) {  //協力が一定時間以上のとき
				// bb is 1 to 9; 5 to 9 (five in nine) roars and sets Speed to 0.7, else 0.2; Speed
				// itself is overwritten, so a2 and later wandering use the new value.
				int bb = Random.Range (1,10);  //行動を決める
				if(bb >= 5) {  //行動設定
					audi.PlayOneShot(UMEKIGOE_SE,2f);  //説明不要
					Speed = 0.7f;  //説明不要
				} else {
					Speed = 0.2f;
				}
				time = Random.Range (1,3);
                timer = 0;
			}
			if(target != null) {  //目的地がプレイヤーを設定したとき
				Dis = target.transform.position - transform.position;  //ターゲット方向設定
			}
			speed = Speed * 2f;   //移動スピード２倍に設定
			if(!Stop) {    //攻撃時は止める
				// Example: Dis (2, 0), Speed 0.7 and runspeed 1 give 2 × 0.7 × 1 × 2 = 2.8 units
				// per second to the right.
				transform.position += Dis * speed * runspeed * Time.deltaTime;  //ターゲット方向に移動
			}
			// Facing follows the diagonal quadrant Dis lies in: (3, 1) faces right, (1, -3) down,
			// (-1, 3) up, (-3, 1) left; when Dis.x equals Dis.y the animator keeps its last
			// values.
			if(Dis.x > Dis.y) {  //ターゲットの方向に合わせる
				if(Dis.x > -Dis.y) {
					ani.SetFloat ("axisY",0);
					ani.SetFloat("axisX",1); 
				} else {
					ani.SetFloat ("axisY",-1);
					ani.SetFloat("axisX",0); 
				}
			} else if(Dis.x < Dis.y) {
				if(Dis.y > -Dis.x) {
					ani.SetFloat ("axisY",1);
					ani.SetFloat("axisX",0);
				} else {
					ani.SetFloat("axisY",0);
					ani.SetFloat("axisX",-1);
				}
			}

		}

		//ライフが０になった時
		if (Life <= 0) {
			// Checked every frame, so a hit only lowers Life and the removal happens here on the
			// next Update.
			Dead();
		}
		//***

		//Attack2onがtrueになったとき
		if (Attack2on == true) {
			Attacktimer += Time.deltaTime;  //攻撃でのクールタイムを計測
			// Requiring Stop to be false keeps a new attack from starting while stunned or
			// mid-attack; Atime becomes a whole 1 to 4 seconds.
			if(Attacktimer >= Atime && Stop == false) {  //クールタイムが終わっているとき
				AttackStop = false;   //攻撃禁止解除
				Stop = true;  //歩行アニメーションを止める
				ani.SetTrigger("Attack2");  //自動で攻撃アニメーションが発動
				Atime = Random.Range (1,5);  //クールタイムランダム設定
				Attacktimer = 0;  //計測をリセット
				Invoke ("b",Attacktime2);  //終わったら
			}
		}
		//***

		//AttackOnがtrueになったとき
		if (Attackon == true && Stop == false) {
			// No cooldown here: attack 1 restarts as soon as b clears Stop, so while Attackon
			// stays true its rate is set by Attacktime.
			AttackStop = false;
			Stop = true;
			ani.SetTrigger ("Attack");
			Invoke ("b",Attacktime);
		}
		//***
		
	}


	/// <summary>
	/// Does not fill pla, so a later hit still looks up Player and replaces target.
	/// </summary>
	void Search(GameObject player){
		On = true;  //追尾ON
		audi.PlayOneShot(UMEKIGOE_SE,3f);  //出会い頭に鳴き声
		target = player;  //プレイヤーを追いかける
	}

	//こんらんで姿が消えた時
	void Konran()
	{
		offtimer = 0f;

	}

	//ミサイル攻撃
	void Damage(int damege)
	{
		// pla doubles as a first-hit flag: only the first hit looks up the object named Player and
		// switches to chasing it.
		if(pla == null) {  
			pla = GameObject.Find ("Player");  //プレイヤーゲットオブジェクト
			target = pla;  //プレイヤーを追いかける
			On = true;   //追跡ON
		}
		Life -= damege;  //ダメージを受けて体力が下がる
			
		Esprit.color = Color.red;  //ダメージを受けて赤くする
		audi.PlayOneShot(Damage_SE,5);  //ダメージ音
		Invoke ("a",0.1f);  //元の色に戻すタイマー
		Stop = true;  //硬直
		// b clears Stop after 0.1 s, unless a paralysis still holds it until a2.
		Invoke ("b",0.1f);  //０．１秒
	}

	//吹き消しで動けないとき
	void SibireDamage(int damege)
	{

		if(pla == null) {  
			pla = GameObject.Find ("Player");  //プレイヤーゲットオブジェクト
			target = pla;  //プレイヤーを追いかける
			On = true;   //追跡ON
		}
		Stop = true;
		Life -= damege;
		Esprit.color = Color.yellow;  //ダメージを受けて黄色くする
		audi.PlayOneShot(Damage_SE,5f);
		// Zeroing speed halts wandering until the next re-roll or a2; while chasing, speed is
		// reassigned every frame and Stop halts the movement instead.
		speed = 0;  //逃げられないようにスピードを0にする
		Invoke("a2",7f);  //７秒して動けるようになったら
	}
	//色を元に戻す
	void a()
	{
		Esprit.color = c;
	}

	//吹き消しで動けなくなっていた場合
	void a2()
	{
		Stop = false;  //硬直を解除
		speed = Speed;　　//スピードを戻す
		Esprit.color = c;　　//色を戻す
	}


	//攻撃１オン
	void AttackOn(){
		// AttackOn clears Attack2on and AttackOff sets it, so turning attack 1 off hands over to
		// attack 2.
		Attackon = true;
		Attack2on = false;
	}
	//攻撃２オン
	void Attack2On(){
		Attack2on = true;
	}
	//攻撃１オフ
	void AttackOff(){
		Attackon = false;
		Attack2on = true;
	}
	//攻撃２オフ
	void Attack2Off(){
		Attack2on = false;
	}
	void b()
	{
		// Ends an attack or a hit stun by closing the attack window, and walking resumes unless a
		// paralysis from SibireDamage is still waiting for a2.
		AttackStop = true;  //攻撃禁止状態
		if(!IsInvoking("a2")) Stop = false;  //歩き戻す
	}
	void OnTriggerEnter2D(Collider2D col){  //レイヤーチェンジ
		// Tagged trigger zones move the sprite behind (-2) or back to the default order (0).
		if(col.tag == "LayerChange-") {
			Esprit.sortingOrder = -2;
		}
		if(col.tag == "LayerChange+") {
			Esprit.sortingOrder = 0;
		}
	
	}

	//******** ここからは下から 敵が死ぬとき時のイベントブロック

	void Dead(){
       if(FLAGon) {  //フラグのONとOFF
           // The key is FLAG plus this object's name, so enemies sharing a name share one flag.
           PlayerPrefs.SetInt("FLAG" + this.gameObject.name,1);　　//フラグに現状況の保存
			}
		Instantiate(DeadEnemy, transform.position,transform.rotation);   //敵が消滅するエフェクト
		GameObject.Destroy(this.gameObject);  //敵の消滅
	}
}
