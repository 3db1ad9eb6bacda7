/*
 * Ranged version of the wandering and chasing enemy. Movement, aggro and paralysis work through
 * the same flags, but while AttackOn holds it fires on a random interval, spawning
 * EnemyAttackEffect at the AttackPosi that matches its sprite. Here Damage does not pause
 * movement. When FLAGon is set, Dead records a PlayerPrefs flag before removing the enemy.
 */
using UnityEngine;

public class Enemy2 : MonoBehaviour {
	/// <summary>
	/// When true, death stores 1 under "FLAG" plus the object's name in PlayerPrefs.
	/// </summary>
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
	float offtimer = 5f;
	
	bool AttackStop = true;
	public float Attacktime;
	/// <summary>
	/// Counts only while Attackon is true, toward the current Atime.
	/// </summary>
	float Attacktimer = 0;
	public SpriteRenderer Esprit;
	public Sprite[] EnemyRotation;
	public GameObject[] AttackPosi;
	bool Attackon;
	/// <summary>
	/// The first ranged shot comes 0.1 s after AttackOn; later gaps are drawn by Random.Range.
	/// </summary>
	float Atime = 0.1f;
	public GameObject EnemyAttackEffect;


	void Start () {
		
		c = Esprit.color;
	}
	
	
	void Update () {
		
		//オンオフ
		offtimer += Time.deltaTime;
		// During Konran's five-second window, On is forced false each frame, so the enemy wanders
		// instead of chasing.
		if (offtimer <= 5f) {
			On = false;
		}
		//攻撃
		if (!AttackStop) {
			// Spawns the effect at the muzzle point for the facing sprite, retrying each frame
			// until a facing sprite shows.
			if(Esprit.sprite == EnemyRotation[0]){
				Instantiate(EnemyAttackEffect , AttackPosi[0].transform.position,AttackPosi[0].transform.rotation);
				AttackStop = true;
			}else if(Esprit.sprite == EnemyRotation[1]){
				Instantiate(EnemyAttackEffect , AttackPosi[1].transform.position,AttackPosi[1].transform.rotation);
				AttackStop = true;
			}else if(Esprit.sprite == EnemyRotation[2]){
				Instantiate(EnemyAttackEffect , AttackPosi[2].transform.position,AttackPosi[2].transform.rotation);
				AttackStop = true;
			}else if(Esprit.sprite == EnemyRotation[3]){
				Instantiate(EnemyAttackEffect , AttackPosi[3].transform.position,AttackPosi[3].transform.rotation);
				AttackStop = true;
			}
		}
		
		//動き
		if(!On){
			
			timer += Time.deltaTime;
			
			if(timer>=time){
				
				int rani=Random.Range(0,5);
				int ran=Random.Range(0,5);
				// Int overload, so the wander leg lasts 1 or 2 seconds; rani and ran values of 3
				// or 4 (2 in 5) pick reverse speed or the x axis.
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
				
				// ran is 1 to 9; values 5 to 9 play the groan at volume scale 2.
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
				// The step is proportional to the raw offset, so the enemy closes faster from far
				// away.
				transform.position += Dis * speed *runspeed* Time.deltaTime;
			}
			// Same dominant-axis test as the melee enemy; equal x and y leave the facing
			// unchanged.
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
		if(Attackon){
			Attacktimer += Time.deltaTime;
			// The timer keeps running while Stop is set, so an overdue shot fires as soon as the
			// halt ends.
			if(Attacktimer>=Atime){
			if(Stop!=true){
				AttackStop=false;
				Stop=true;
				ani.SetTrigger("Attack");
				// Int arguments give 1, 2, 3 or 4 seconds until the next shot.
				Atime = Random.Range(1, 5);
				Attacktimer = 0;
				Invoke("b",Attacktime);
			}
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
		// A hit from anywhere makes the enemy hunt the object named Player.
		if (pla == null) {
			pla = GameObject.Find ("Player");
			target = pla;
			On = true;
		}
		
		// No movement pause here, only the red flash and sound.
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
		// Paralysis: Stop blocks chasing moves for seven seconds until a2 runs.
		Stop = true;
		Life -= damege;
		Esprit.color = Color.yellow;
		audi.PlayOneShot (Damage_SE,5f);
		speed = 0;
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
	}
	
	
	void AttackOff(){
		Attackon = false;
	}
	
	void b(){
		AttackStop=true;
		// A pending a2 keeps Stop set after an attack ends.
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
			// The key is built from the object's name, so objects sharing a name share a flag.
			PlayerPrefs.SetInt ("FLAG" + gameObject.name, 1);
			
		}
		Instantiate(DeadEnemy , transform.position, transform.rotation);
		Destroy (gameObject);
	}
	
	
}
