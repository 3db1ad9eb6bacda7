/*
 * Drives a melee enemy. It wanders in random steps along one axis until Search or Damage sets On,
 * then chases its target and picks an animation facing from the offset. While AttackOn holds, it
 * triggers an attack that messages the AttackPosi object matching its current sprite. Stop and
 * AttackStop coordinate the halt: an attack sets both, b clears them after Attacktime, and a
 * pending a2 from SibireDamage keeps Stop set.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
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
	/// Starts at 5, so the first Update pushes it past the limit and On is not forced off. Konran
	/// resets it to 0, which keeps On false for five seconds.
	/// </summary>
	float offtimer = 5f;

	bool AttackStop = true;
	public float Attacktime;
	public SpriteRenderer Esprit;
	public Sprite[] EnemyRotation;
	public GameObject[] AttackPosi;
	bool Attackon;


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
			// The attack lands only once the animation shows one of the four facing sprites. If
			// none matches, AttackStop stays false and the check repeats next frame.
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

		//動き
		if(!On){

			timer += Time.deltaTime;

			if(timer>=time){

				int rani=Random.Range(0,5);
				int ran=Random.Range(0,5);
				// With int arguments Random.Range excludes the max, so the next re-pick comes
				// after 1 or 2 seconds. rani and ran are 0 to 4, so 3 or 4 gives a 2-in-5 chance
				// of reverse speed and of the x axis.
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
				
				// ran is 1 to 9, so 5 through 9 plays the groan with a 5-in-9 chance.
				int ran = Random.Range(1,10);
				if(ran >= 5){
					audi.PlayOneShot(UMEKIGOE_SE);}
				time=Random.Range(1,3);
				
				timer=0;
			}
			
			// With no target, Dis keeps its last value and the enemy keeps moving that way.
			if(target!=null){
				Dis = target.transform.position - transform.position;    //　キャラクターから見た目的地への方向を算出
			}
			speed = Speed * 2;
			if(Stop==false){
				// Dis is not normalized, so the step grows with distance. For example, Speed 1,
				// runspeed 1 and Dis (4,0) give 8 units per second.
				transform.position += Dis * speed * runspeed * Time.deltaTime;
			}
			// Faces along the dominant axis: (3,1) faces right, (1,-3) down and (-3,1) left. When
			// Dis.x equals Dis.y, the previous facing stays.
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
		if(Attackon){
			// Starts only when the enemy is not already halted, so an attack in progress or a
			// damage pause delays the next one.
			if(Stop!=true){
			AttackStop=false;
			Stop=true;
			ani.SetTrigger("Attack");
			Invoke("b",Attacktime);
				}
		}
	}

	/// <summary>
	/// Private, so it is reached through Unity messages; the given object becomes the chase target.
	/// </summary>
	void Search(GameObject player){
		On = true;
		audi.PlayOneShot(UMEKIGOE_SE);
		target = player;
	}

	void Konran(){
		offtimer = 0;
	}

	//受けるダメージ
	void Damage(int damege){
		// The first hit finds the object named Player and switches to chasing, even if Search
		// never arrived.
		if (pla == null) {
			pla = GameObject.Find ("Player");
			target = pla;
			On = true;
		}

		Life -= damege;
		Esprit.color = Color.red;
		audi.PlayOneShot (Damage_SE,5f);
		Invoke ("a", 0.1f);
		// Pauses movement for 0.1 s; b then releases Stop unless a paralysis a2 is still pending.
		Stop = true;
		Invoke ("b", 0.1f);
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
		// Paralysis lasts seven seconds before a2 clears Stop, speed and color. While chasing,
		// Stop is what halts movement, since speed is set again every frame.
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
		// Keeps an attack ending from cutting a paralysis short.
		if(!IsInvoking("a2")) Stop=false;
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.tag == "LayerChange-") {
			// Tagged triggers move the sprite's draw order to -2 or back to 0.
			Esprit.sortingOrder = -2;
		}
		if (col.tag == "LayerChange+") {
			Esprit.sortingOrder = 0;
		}
	}
	
	
	/// <summary>
	/// Leaves the DeadEnemy object at the same position and rotation, then removes itself.
	/// </summary>
	void Dead(){

		Instantiate(DeadEnemy , transform.position, transform.rotation);
		Destroy (gameObject);
	}


}
