/*
 * Runs the title menu: its entries appear one after another with iTween animations, a shadow and
 * light pair flicker a few times, and a separate panel slides in. Each frame, Update casts a ray
 * for mouse clicks and picks play, settings or store by collider name, and Swipe moves the panel
 * up or down after a vertical drag. Play waits half a second for its press animation before
 * loading the level picker through Loading1. Settings and store load their scenes at once.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour {
		public GameObject[] menuobj; //1.presents,2.carzy_dentist,3.mania,4.playbtn,5settings,6.storebtn
		public GameObject moregames;
		public GameObject shadow;
		public GameObject sunLight;
		/// <summary>
		/// Counts flicker cycles for lightandshadow.
		/// </summary>
		private int count;
    private SwipeDirections Direction;	
    /// <summary>
    /// Minimum vertical drag, in screen pixels, before a swipe counts.
    /// </summary>
    private float swipeResistanceY = 80.0f;
    private Vector3 pos;
	/// <summary>
	/// Kept between frames; only a mouse release replaces it.
	/// </summary>
	private Vector2 delta;
    /// <summary>
    /// The values are not single bits (top is 3), so IsSwiping stays exact only because Swipe sets
    /// at most one of top or down per frame.
    /// </summary>
    public enum SwipeDirections
    {
        None = 0,
        left = 1,
        right = 2,
        top = 3,
        down = 4
    }

	void Awake()
		{
    }
	void Start()
		{
		GirlGameConfigs.mee.showRotationAds(1, AdsPageType.menu, false);
		    StartCoroutine ("OpenMenu");
	    }
	
		IEnumerator OpenMenu()
		{
				for (int i=0; i<menuobj.Length; i++) 
				{ 
						// Each entry waits 0.3 seconds before it appears.
						yield return new WaitForSeconds (0.3f); 
						menuobj [i].SetActive (true); 
            if (menuobj[i].name=="CarzyDentist_text")
            {
                iTween.MoveTo(menuobj[i], iTween.Hash("y", 4f, "time", 1f, "easeType", iTween.EaseType.easeInBounce));
            }
            // This if/else pairs only with the Mania test, so CarzyDentist_text both drops with a
            // bounce and grows from zero, while Mania_text only slides to x 0.
            if (menuobj[i].name == "Mania_text")
            {
                iTween.MoveTo(menuobj[i], iTween.Hash("x", 0f, "time", 0.8f, "easeType", iTween.EaseType.easeInOutSine));
            }
            else
            {
                iTween.ScaleFrom(menuobj[i],
             iTween.Hash("scale", Vector3.zero, "time", 0.3f));
            }           
        }
        iTween.MoveTo(moregames, iTween.Hash("y", -4.5f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutSine));
        Invoke("lightandshadow",0.35f);
    }
    void lightandshadow()
		{
			shadow.SetActive(true);
			sunLight.SetActive(true);
			// At count 0 and 1 an off step is queued, which queues the next on step; at count 2
			// none is queued, so the flicker ends lit after three on phases.
			if (count < 2) 
				{
					Invoke ("lightandshadowdeactive", 0.25f); 
				}
			count++;
		}
		void lightandshadowdeactive()
		{
			shadow.SetActive(false);
			sunLight.SetActive(false);
			 Invoke ("lightandshadow",0.25f);
		}

	public void Play()
		{
		GameObject gameobj = menuobj [3];
		Vector3 curValue = gameobj.transform.localScale;
			iTween.ScaleFrom(gameobj,
				iTween.Hash("x", curValue.x/1.1f,"y", curValue.y/1.1f,"time", 0.5f,"easeType", iTween.EaseType.spring));
				// The delay lets the press animation show before the level picker loads.
				Invoke ("NextPage", 0.5f);
			}
      void NextPage()
      {
        Loading1.Instance.LoadLevel("LevelSelection",false);
    }
    void RotatePlay()
		{
		}
		public void Settings()
		{
		GameObject gameobj = menuobj [4];
			Vector3 curValue = gameobj.transform.localScale;
			iTween.ScaleFrom(gameobj,
				iTween.Hash("x", curValue.x/1.1f,"y", curValue.y/1.1f,"time", 0.5f,"easeType", iTween.EaseType.spring));
      // Loads in the same call that starts the animation, with no delay.
      UnityEngine.SceneManagement.SceneManager.LoadScene("Settings");
    }
		public void Store()
		{

       
		GameObject gameobj = menuobj[5];
        print(gameobj.name);
            Vector3 curValue = gameobj.transform.localScale;
			iTween.ScaleFrom(gameobj,
				iTween.Hash("x", curValue.x/1.1f,"y", curValue.y/1.1f,"time", 0.5f,"easeType", iTween.EaseType.spring));      
        UnityEngine.SceneManagement.SceneManager.LoadScene("Store");
    }
	void Update()
	{
		// Ray from the main camera through the cursor; on a press, a hit within 1000 units picks
		// the action by the collider's object name.
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if (Input.GetMouseButtonDown (0)) {
			if (Physics.Raycast (ray, out hit, 1000)) {
				if (hit.collider.gameObject.name == "store") {                    
                    Store ();
				}
				if (hit.collider.gameObject.name == "play") {
					Play ();	

				}
				if (hit.collider.gameObject.name == "settings") {
					Settings ();
				}
			}
		}
		// Runs every frame, pressed or not, because Swipe tracks both press and release.
		Swipe ();
    }

    public void Swipe()
    {
        // Reset each frame, then rebuilt from the last stored delta.
        this.Direction = SwipeDirections.None;
        if (Input.GetMouseButtonDown(0))
            pos=Input.mousePosition;
        if (Input.GetMouseButtonUp(0))
        delta = pos - Input.mousePosition;
        if (Mathf.Abs(delta.y) > swipeResistanceY)
        {
            // Screen y grows upward, so a press at y 100 and a release at y 300 give delta.y -200,
            // which is beyond 80, so the result is top and the panel moves to y 30.
            this.Direction |= (delta.y < 0) ? SwipeDirections.top : SwipeDirections.down;
        }
        // Because delta persists, the matching move is issued again each frame until the next
        // release changes delta.
        if (this.IsSwiping(SwipeDirections.down))
        {

            iTween.MoveTo(moregames, iTween.Hash("y",-30f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutSine));
        }
        else if(this.IsSwiping(SwipeDirections.top))        
        {
             iTween.MoveTo(moregames, iTween.Hash("y", 30f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutSine));
        }
    }

    public bool IsSwiping(SwipeDirections dir)
    {
        // With Direction down (4) and dir top (3), 4 & 3 is 0 and the check fails; None matches
        // neither direction.
        return (this.Direction & dir) == dir;
    }
   
	}
