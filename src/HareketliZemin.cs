using UnityEngine;

/// <summary>
/// The platform travels back and forth over targetDistance along the chosen axis. A bubi platform
/// only moves while the player is on it and returns to its first position when the player leaves.
/// </summary>
public class HareketliZemin : MonoBehaviour
{
	public float targetDistance;
	public float platformSpeed;
	
	//Yukaridan ya da asagidan gelip baslayacak
	public bool isBubi;
	//dikey mı 
	public bool isDikey;
	//yatay mı
	public bool isYatay;
	//pozitif mi negatif mi
	public bool isPlusWay;
	
	public bool destroyWhenReachTarget;
	
	Vector3 target;
	Vector3 startPos;
	
	//oyun basladigi anda bubi platformlari icerisinde olmayacagi icin main objenin pozisyonu burada saklanıyor
	Vector3 firstPos;
	
	//Platform harekete gecirilme
	//eger active 0 ise platform ilk pozisyonuna geri doner, 
	//eger active 1 ise platform	target positiona gider	
	int activated;
	
	GameObject player;

	// Use this for initialization
	void Start ()
	{
		//Eger bubi platform olmaz ise bu platformun aktiflesmesi icin bir sey yapmasina gerek yok
		//Aktif ayarlanacagi bir zamani yok cunku, oyun basladigi anda activated var olarak ayarlanacak...
		
		player = GameObject.Find("Player");
		
		//başlangıç parametreleri
		startPos = transform.position;
		// startPos changes at each turn, while firstPos keeps the spawn point that an inactive
		// bubi platform returns to.
		firstPos = startPos;
		target = transform.position;
		// The value set in the inspector is divided by 20 because MoveTowards uses it per physics
		// step, so 4 becomes 0.2 units per step.
		platformSpeed /= 20f;
		
		
		//eğer dikey ise ve targetin calistigi taraf artı ise start posın y nin uzerine target distance kadar eklenip target.y konulur 
		if(isDikey)
		{	
			if(isPlusWay)
			{	
				target.y = transform.position.y + targetDistance;
			} 
			//eger calisan taraf - olursa start.posun y niden targetDistance kadar cikartilip target.y e atanır artı'ya gore ters bir durum
			else if(!isPlusWay)
			{
				target.y = transform.position.y - targetDistance;
			}
		}
		
		//eğer yatay  ise  ve targetin calistigi taraf artı ise start posın x nin uzerine target distance kadar eklenip target.x konulur 
		//Yatay - ya da yatay + yönünde hareket etme problemi
		if(isYatay)
		{
			if(isPlusWay)
			{
				target.x = transform.position.x + targetDistance;
			} 
			//eger calisan taraf - olursa!!!
			else if(!isPlusWay)
			{
				target.x = transform.position.x - targetDistance;
			}
		}
		
		//eger bubi bir platform degilse surekli activated olmak zorunda, onun icin bu sekik kullandik
		if(!isBubi)
		{
			activated = 1;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Exact equality works because MoveTowards lands exactly on the target on its last step.
		if(transform.position == target) //gidilmesi istenen hedefe ulasıldıysa
		{
			if(destroyWhenReachTarget) //o hedefe ulasilirsa destroy edilmesi istenmisstir
			{
				//player platformun child'i ise onunla birlikte yok olmasin diye parent'tan cikariliyor
				player.transform.parent = null;
				// Destroy takes effect at the end of the frame, so the direction-flip code below
				// still runs this frame.
				Destroy(gameObject);
			}
			
			//Eger dikey ise
			if(isDikey)
			{
				//eger hedef (target.y), baslangıc(startPos.y) noktasından buyukse (platformun +'ya hareket ettiğini gosterir)
				if(target.y > startPos.y)
				{
					//yeni hedef targetDistance kadar asagisi olur
					target.y = transform.position.y - targetDistance;
					//ulasilan nokta yeni baslangic noktasi olur
					startPos = transform.position;
				}
				//eger hedef (target.y), baslangıc(startPos.y) noktasından kucukse (platformun -'ya hareket ettiğini gosterir)
				else if(target.y < startPos.y)
				{
					//yeni hedef targetDistance kadar yukarisi olur
					target.y = transform.position.y + targetDistance;
					//ulasilan nokta yeni baslangic noktasi olur
					startPos = transform.position;
				}
			}
			
			//Eger yatay ise
			if(isYatay)
			{
				//eger hedef (target.x), baslangıc(startPos.x) noktasından buyukse (platformun +'ya hareket ettiğini gosterir)
				if(target.x > startPos.x)
				{
					//-'ya dogru konarak daha once pozitif olan hareketin tersi yapilmis olur
					target.x = transform.position.x - targetDistance;
					//ulasilan nokta yeni baslangic noktasi olur
					startPos = transform.position;
				}
				//degilse (platformun -'ya hareket ettiğini gosterir)
				else
				{
					// With targetDistance 0 the platform already sits on its target, so this
					// branch runs every frame and keeps it still.
					target.x = transform.position.x + targetDistance;
					startPos = transform.position;
				}
			}
		}
	}
	
	
	void FixedUpdate ()
	{
		//eger activeted ise
		if(activated == 1)
		{
			transform.position = Vector3.MoveTowards(transform.position, target, platformSpeed); //asıl hareket burda yapılıyor
		}
		else
		{
			//eger aktiflik yoksa her seyi zorla baslangıc pozisyonlarına cekiyor
			transform.position = Vector3.MoveTowards(transform.position, firstPos, platformSpeed); 
		}
	}
	
	
	//parenting system
	//platform OnTriggerEnter ile karekterle karsilastigi zaman player platformun child i oluyor...
	void OnTriggerEnter2D(Collider2D col) 
	{
		if(col.transform.tag == "Player")
		{
			// The player becomes a child of the platform so it is carried along. Leaving is
			// handled in OnCollisionExit2D and not in a trigger exit, so the platform needs both a
			// trigger and a solid collider.
			player.transform.parent = transform;
			
			//eger bubi bir platform ise
			if(isBubi)
			{
				activated = 1;
			}
		}
	}
	
	//karekter platformdan ayrilinca parenti kaldiriliyor
	void OnCollisionExit2D(Collision2D coll)
	{
		//karekterden kaynaklanan bir collidion ise;
		if(coll.gameObject.tag == "Player")
		{
			player.transform.parent = null;
			
			//eger bubi bir platform ise
			if(isBubi)
			{
				//player platformdan cikarsa active 0 yapilir
				//platform otomatik olarak eski haline getirilir
				activated = 0;
			}
		}
	}

}
