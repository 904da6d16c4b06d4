/*
 * Drags one of several content objects up and down with touch input, keeping it within BoundsInY.
 * It also opens and closes the friends popup or the requests popup in response to FBMainMenu
 * events, and briefly shows connecting and success overlays. Awake stores the instance in
 * scrollObj, and the object persists across scene loads.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class Scroll : MonoBehaviour {
	
	public static Scroll scrollObj;
	
	public Camera ScrollCamera;
	public Camera FBCamera;
	
	[Range(0, 1)]
	public float MinDrag;
	[Range(1, 10)]
	public float ScrollSmoothFactor;
	
	//specify bounds in y axis, vector.x is upper bound vector.y is lower bound
	public Vector2 BoundsInY;
	
	//Scroll gameObjects
	public GameObject[] ScrollAreas;
	
	/// <summary>
	/// Chooses which pair of FBMainMenu events is subscribed. It must not change while the
	/// component is enabled, because OnDisable reads it again to pick which handlers to remove.
	/// </summary>
	public bool IsRequestPopup;                   
	
	Vector3 position;
	Ray ray;
	RaycastHit hit;
	
	/// <summary>
	/// True only from a press that hits a "Scroll" collider until the matching release.
	/// </summary>
	private bool isDownInTouchArea = false;
	
	private float startY;
	private float stopY;
	private float tempY;
	private float diffY;
	
	private bool isScrolling = false;
	
	private float startTime;
	private float totalTime;	
	private float totalDistance;
	
	GameObject ScrollArea;
	
	public GameObject transBG;
	public GameObject sucessImg;
	public GameObject connectingImg;
	
	//Awake is always called before any Start functions
	void Awake() {
		scrollObj = this;
	}
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this.gameObject);
	}
	
	void OnEnable(){
		TabSelector.SetBoundsEvent += SetBoundsEventHandler;
		if(!IsRequestPopup) {
			FBMainMenu.PopupEvent += PopupEventHandler;
			FBMainMenu.ClosePopupEvent += ClosePopupEventHandler;
		}
		else {
			FBMainMenu.RequestPopupEvent += RequestPopupEventHandler;
			FBMainMenu.CloseRequestPopupEvent += CloseRequestPopupHandler;	
		}
	}
	
	void OnDisable(){
		TabSelector.SetBoundsEvent -= SetBoundsEventHandler;
		if(!IsRequestPopup) {
			FBMainMenu.PopupEvent -= PopupEventHandler;
			FBMainMenu.ClosePopupEvent -= ClosePopupEventHandler;
		}
		else {
			FBMainMenu.RequestPopupEvent -= RequestPopupEventHandler;
			FBMainMenu.CloseRequestPopupEvent -= CloseRequestPopupHandler;	
		}
	}
	
	void OnDestroy() {
		TabSelector.SetBoundsEvent -= SetBoundsEventHandler;
		if(!IsRequestPopup) {
			FBMainMenu.PopupEvent -= PopupEventHandler;
			FBMainMenu.ClosePopupEvent -= ClosePopupEventHandler;
		}
		else {
			FBMainMenu.RequestPopupEvent -= RequestPopupEventHandler;
			FBMainMenu.CloseRequestPopupEvent -= CloseRequestPopupHandler;	
		}		
	}
	//FRIENDS POPUP event handlers
	void PopupEventHandler () {
	
		FBMainMenu.IsFBPopupOpened = true;
		FBMainMenu.ActiveFriendsList = 0;
		Vector3 pos = ScrollAreas[0].transform.localPosition;
		pos.y = 0;
		ScrollAreas[0].transform.localPosition = pos;
		ScrollAreas[1].transform.localPosition = pos;
		ScrollAreas[0].SetActive(true);
		ScrollAreas[1].SetActive(true);	
		FBMainMenu.Instance.MakeListSelected ();
		ScrollArea = ScrollAreas[0];
		
		GetImage[] friendRows = ScrollAreas[0].GetComponentsInChildren<GetImage>();
		BoundsInY.x = 0f;
		// The first 12 rows fit without scrolling, and each extra row adds 0.6 units of travel.
		// With 20 rows, the range is 0 to 4.8.
		int count = friendRows.Length - 12;
		if(count > 0)
			BoundsInY.y = count * 0.6f;
		else
			BoundsInY.y = 0;
		
		ScrollAreas[1].SetActive(false);
		// Slides to the origin over 0.5 seconds. OnScrollCamera then turns on the scroll camera.
		iTween.MoveTo(this.gameObject, iTween.Hash("position", Vector3.zero, "time", 0.5f, "oncomplete", "OnScrollCamera"));
	}
	
	void RequestPopupEventHandler () {

		FBMainMenu.IsFBPopupOpened = true;
		FBMainMenu.ActiveRequestsList = 0;
		ScrollCamera.gameObject.SetActive(false);
		Vector3 pos = ScrollAreas[0].transform.localPosition;
		pos.y = 0;
		ScrollAreas[0].transform.localPosition = pos;
		ScrollAreas[1].transform.localPosition = pos;
		ScrollAreas[0].SetActive(true);
		ScrollAreas[1].SetActive(false);
		ScrollArea = ScrollAreas[0];
		Request[] requestRows = ScrollAreas[0].GetComponentsInChildren<Request>();
		BoundsInY.x = 0f;
		// Five request rows fit, and each extra row adds 1.05 units. With 8 rows, the range is 0
		// to 3.15.
		int count = requestRows.Length - 5;
		if(count > 0)
			BoundsInY.y = count * 1.05f;
		else
			BoundsInY.y = 0;
		iTween.MoveTo(this.gameObject, iTween.Hash("position", Vector3.zero, "time", 0.5f, "oncomplete", "OnScrollCamera"));
	}
	
	void OnScrollCamera() {
		// The popup may have closed during the 0.5 second slide. In that case the camera stays
		// off.
		if(FBMainMenu.IsFBPopupOpened){
			ScrollCamera.gameObject.SetActive(true);
		}
	}
	//Update is called each frame
	void Update () {
		if(!ScrollArea)
			return;
		
		// The position comes from touch 0, but the ray and the press, drag and release states come
		// from mouse input. This relies on touches also being reported as mouse events.
		if(Input.touchCount <= 0)
			return;
		
		position = ScrollCamera.ScreenToWorldPoint(Input.GetTouch(0).position);
		ray = ScrollCamera.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0) && !isDownInTouchArea){
			
			if(Physics.Raycast(ray, out hit)){
				if(hit.collider.tag == "Scroll"){
					isDownInTouchArea = true;
					
					startY = position.y;
					stopY = position.y;
					tempY = position.y;
					
					startTime = Time.time;
				}
			}
		}
		
		if(Input.GetMouseButton(0) && isDownInTouchArea){
				
			this.stopY = position.y;
			// diffY is the movement since the last frame, scaled by ScrollSmoothFactor. For
			// example, a 0.1 unit finger move with a factor of 3 gives 0.3, and the Lerp at 0.5
			// then moves the content 0.15 this frame.
			this.diffY = this.stopY - this.tempY;
			this.tempY = this.stopY;
			
			Vector3 tempPos = this.ScrollArea.transform.localPosition;
			
				this.diffY *= ScrollSmoothFactor;
				
				tempPos.y += diffY;
				// Mathf.Clamp uses BoundsInY.x as the minimum and BoundsInY.y as the maximum, so x
				// must not exceed y.
				tempPos.y = Mathf.Clamp(tempPos.y, this.BoundsInY.x, this.BoundsInY.y);
			
			this.ScrollArea.transform.localPosition = Vector3.Lerp(this.ScrollArea.transform.localPosition, tempPos, 0.5f);
		}
		
		if(Input.GetMouseButtonUp(0) && isDownInTouchArea){
			
			stopY = position.y;
			isDownInTouchArea = false;
			isScrolling = false;
			
			totalTime = Time.time - startTime;
			totalDistance = stopY - startY;
		}
	}
	
	void SetBoundsEventHandler(int current, Vector2 BoundsY){
		// TabSelector switches the dragged area and its range. current must be a valid index into
		// ScrollAreas.
		this.ScrollArea = this.ScrollAreas[current];
		this.BoundsInY = BoundsY;
	}
	
	void ClosePopupEventHandler () {
		FBMainMenu.IsFBPopupOpened = false;
		ScrollCamera.gameObject.SetActive(false);
		// Turns the camera off before sliding the object to y = 30.
		iTween.MoveTo(this.gameObject, iTween.Hash("y", 30, "time", 0.5f));
	}
	
	void CloseRequestPopupHandler () {
		// A requests popup is made anew each time it opens, so closing it destroys it.
		FBMainMenu.IsFBPopupOpened = false;
		Destroy (gameObject);
	}
	
	public void showFBConnecting() {
		FBCamera.gameObject.SetActive(true);
		transBG.SetActive(true);
		connectingImg.SetActive(true);
		sucessImg.SetActive(false);
		// Invoke finds the method by its name, so renaming hideFBConnecting stops the overlay from
		// hiding after one second.
		Invoke("hideFBConnecting",1.0f);
	}
	
	public void hideFBConnecting() {
		FBCamera.gameObject.SetActive(false);
		transBG.SetActive(false);
		connectingImg.SetActive(false);
		sucessImg.SetActive(false);
	}
	
	public void showFBSucess() {
		FBCamera.gameObject.SetActive(true);
		transBG.SetActive(true);
		connectingImg.SetActive(false);
		sucessImg.SetActive(true);
		// Hides itself one second later by name, in the same way as the connecting overlay.
		Invoke("hideFBSucess",1.0f);
	}
	
	public void hideFBSucess() {
		FBCamera.gameObject.SetActive(false);
		transBG.SetActive(false);
		connectingImg.SetActive(false);
		sucessImg.SetActive(false);
	}
}
