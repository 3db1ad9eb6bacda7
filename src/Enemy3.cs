/*
 * Two-mode enemy with the shared wander and chase logic, plus a melee attack driven by Attackon
 * and a ranged one driven by Attack2on. Each mode has its own sprite set, animator trigger and
 * duration. AttackOn selects melee and clears ranged, while AttackOff clears melee and turns
 * ranged on, so leaving melee range starts ranged fire. Attack2On and Attack2Off toggle ranged
 * alone. The effect block checks Attack2on first, so ranged takes priority when both flags are
 * set.
 */
using UnityEngine;

public class Enemy3 : MonoBehaviour {
	public bool FLAGon;
	public int Life;
	public float Speed;
	float speed;
	public AudioSource audi;
	public AudioClip Damage_SE;
	public AudioClip UMEKIGOE_SE;
	Color c;
	
	public GameObject DeadEnemy;
	bool axisx,axisy;
	bool On = false;
	float timer=0 ;
	float time;
	public float runspeed = 1f;
	GameObject target;
	GameObject pla;
	public Animator ani;
	Vector3 Dis;
	bool Stop = false;
	/// <summary>
	/// Starts above the five-second limit; Konran sets it to 0 to suppress chasing for five
	/// seconds.
	/// </summary>
	float offtimer = 5f;
	
	/// <summary>
	/// Starts false; the attack block does nothing until Attackon or Attack2on is set.
	/// </summary>
	bool AttackStop;
	public float Attacktime;
	public float Attacktime2;
	float Attacktimer = 0;
	public SpriteRenderer Esprit;
	public Sprite[] EnemyRotation;
	/// <summary>
	/// Facing sprites of the ranged animation, indexed like AttackPosi.
	/// </summary>
	public Sprite[] EnemyRotation2;
	public GameObject[] AttackPosi;
	bool Attackon;
	bool Attack2on;
	/// <summary>
	/// The first ranged shot waits 0.1 s; later gaps are 1 to 4 seconds.
	/// </summary>
	float Atime = 0.1f;
	public GameObject EnemyAttackEffect;
	
	
	void Start () {
		
		c = Esprit.color;
	}
	
	
	void Update () {
		
		//オンオフ
		offtimer += Time.deltaTime;
		if (offtimer <= 5f) {
			On = false;
		}
		//攻撃
		if (!AttackStop) {
			// Ranged mode spawns the effect object at the muzzle matching an EnemyRotation2
			// sprite.
			if(Attack2on){
			if(Esprit.sprite == EnemyRotation2[0]){
				Instantiate(EnemyAttackEffect , AttackPosi[0].transform.position,AttackPosi[0].transform.rotation);
				AttackStop = true;
			}else if(Esprit.sprite == EnemyRotation2[1]){
				Instantiate(EnemyAttackEffect , AttackPosi[1].transform.position,AttackPosi[1].transform.rotation);
				AttackStop = true;
			}else if(Esprit.sprite == EnemyRotation2[2]){
				Instantiate(EnemyAttackEffect , AttackPosi[2].transform.position,AttackPosi[2].transform.rotation);
				AttackStop = true;
			}else if(Esprit.sprite == EnemyRotation2[3]){
				Instantiate(EnemyAttackEffect , AttackPosi[3].transform.position,AttackPosi[3].transform.rotation);
				AttackStop = true;
			}
			} else if(Attackon){
				// Melee mode messages the hitbox matching an EnemyRotation sprite; with no match,
				// AttackStop stays false and the check repeats.
				if(Esprit.sprite == EnemyRotation[0]){
					AttackPosi[0].SendMessage("Attack", SendMessageOptions.DontRequireReceiver);
					AttackStop = true;
				}else if(Esprit.sprite == EnemyRotation[1]){
					AttackPosi[1].SendMessage("Attack", SendMessageOptions.DontRequireReceiver);
					AttackStop = true;
				}else if(Esprit.sprite == EnemyRotation[2]){
					AttackPosi[2].SendMessage("Attack", SendMessageOptions.DontRequireReceiver);
					AttackStop = true;
				}else if(Esprit.sprite == EnemyRotation[3]){
					AttackPosi[3].SendMessage("Attack", SendMessageOptions.DontRequireReceiver);
					AttackStop = true;
				}

			}
		}
		
		//動き
		if(!On){
			
			timer += Time.deltaTime;
			
			if(timer>=time){
				
				int rani=Random.Range(0,5);
				int ran=Random.Range(0,5);
				// Int overload: the leg lasts 1 or 2 seconds, and 3 or 4 out of 0 to 4 reverses
				// speed or picks the x axis.
				time=Random.Range(1,3);
				if(rani > 2) {
					speed = -Speed;
				} else {
					speed = Speed;
				}
				if(ran > 2){
					axisx=true;
					axisy=false;
				}else{
					axisx=false;
					axisy=true;
				}
				
				timer=0;
			}
			if(axisx){
				ani.SetFloat("axisX",speed);
				ani.SetFloat("axisY",0);	
				transform.position += transform.right * speed * Time.deltaTime;
			}
			if(axisy){
				ani.SetFloat("axisX",0);
				ani.SetFloat("axisY",speed);	
				transform.position += transform.up* speed * Time.deltaTime;
			}
			
			
		}
		
		//追いかける
		if(On){
			timer += Time.deltaTime;
			
			if(timer>=time){
				
				// ran is 1 to 9, so 5 to 9 plays the groan with a 5-in-9 chance.
				int ran = Random.Range(1,10);
				if(ran >= 5){
					audi.PlayOneShot(UMEKIGOE_SE,2);}
				time=Random.Range(1,3);
				
				timer=0;
			}
			
			if(target!=null){
				Dis = target.transform.position - transform.position;    //　キャラクターから見た目的地への方向を算出
			}
			speed = Speed * 2;
			if(Stop==false){
				// The offset is used unnormalized, so speed scales with distance to the target.
				transform.position += Dis * speed * runspeed * Time.deltaTime;
			}
			// Dominant-axis facing: (3,1) faces right, (1,-3) down, (-3,1) left; equal components
			// keep the old facing.
			if(Dis.x > Dis.y){
				if(Dis.x > -Dis.y){
					ani.SetFloat("axisY",0);
					ani.SetFloat("axisX",1);	
				}else{
					ani.SetFloat("axisY",-1);
					ani.SetFloat("axisX",0);	
				}
			}
			else if(Dis.x < Dis.y){
				if(Dis.y > -Dis.x){
					ani.SetFloat("axisY",1);
					ani.SetFloat("axisX",0);	
				}else{
					ani.SetFloat("axisY",0);
					ani.SetFloat("axisX",-1);	
				}
			}
		}
		
		//死ぬ
		if( Life <= 0){
			Dead();
		}
		
		//遠距離からの攻撃
		if(Attack2on){
			Attacktimer += Time.deltaTime;
			// The timer runs on while halted, so a due shot starts as soon as Stop clears; the
			// next gap is 1 to 4 seconds.
			if(Attacktimer>=Atime){
				if(Stop!=true){
					AttackStop=false;
					Stop=true;
					ani.SetTrigger("Attack2");
					Atime = Random.Range(1, 5);
					Attacktimer = 0;
					// b reopens attacks after Attacktime2, the ranged duration.
					Invoke("b",Attacktime2);
				}
			}
		}

		// Runs after the ranged block, and both set Stop, so in one frame only the first that
		// finds Stop false starts.
		if(Attackon){
			if(Stop!=true){
				AttackStop=false;
				Stop=true;
				ani.SetTrigger("Attack");
				Invoke("b",Attacktime);
			}
		}

	}
	
	void Search(GameObject player){
		On = true;
		audi.PlayOneShot(UMEKIGOE_SE,3);
		target = player;
	}
	
	void Konran(){
		offtimer = 0;
	}
	
	//受けるダメージ
	void Damage(int damege){
		// The first hit locks onto the object named Player and begins chasing.
		if (pla == null) {
			pla = GameObject.Find ("Player");
			target = pla;
			On = true;
		}
		
		Life -= damege;
		Esprit.color = Color.red;
		audi.PlayOneShot (Damage_SE,5f);
		Invoke ("a", 0.1f);
	}
	//受けるダメージ
	void SibireDamage(int damege){
		if (pla == null) {
			pla = GameObject.Find ("Player");
			target = pla;
			On = true;
		}
		Stop = true;
		Life -= damege;
		Esprit.color = Color.yellow;
		audi.PlayOneShot (Damage_SE,5f);
		speed = 0;
		// After seven seconds a2 lifts the paralysis and restores the color.
		Invoke ("a2", 7f);
	}
	
	//色戻し
	void a(){
		Esprit.color = c;
	}
	//色戻し
	void a2(){
		Stop = false;
		speed = Speed;
		Esprit.color = c;
	}
	
	void AttackOn() {
		Attackon = true;
		// Entering melee range cancels ranged fire.
		Attack2on = false;
	}

	void Attack2On() {
		Attack2on = true;
	}
	
	
	void AttackOff(){
		Attackon = false;
		// Leaving melee range switches to ranged fire.
		Attack2on = true;
	}

	void Attack2Off(){
		Attack2on = false;
	}

	void b(){
		AttackStop=true;
		// Stop stays set while a paralysis a2 is pending.
		if(!IsInvoking("a2")) Stop=false;
	}
	
	void OnTriggerEnter2D(Collider2D col){
		if (col.tag == "LayerChange-") {
			Esprit.sortingOrder = -2;
		}
		if (col.tag == "LayerChange+") {
			Esprit.sortingOrder = 0;
		}
	}
	
	
	void Dead(){
		if (FLAGon) {
			// Stores 1 under "FLAG" plus this object's name.
			PlayerPrefs.SetInt ("FLAG" + gameObject.name, 1);
			
		}
		Instantiate(DeadEnemy , transform.position, transform.rotation);
		Destroy (gameObject);
	}
	
	
}
