/*
 * Counts the level's timer down each frame and, when it reaches zero, freezes time, turns the
 * minimap camera off and asks UIController for the game-over panel. The pop-up methods also set
 * Time.timeScale to 0, and every panel comes from Open, which instantiates a prefab under a parent
 * at zero local position and unit scale.
 */
using UnityEngine;

/// <summary>
/// Gameplay screen: the level's timer and deliveries, and the panels opened over the game.
/// </summary>
public class UIManager : MonoBehaviour {

	public float timer;
	public int counter;
	public AudioClip doorCloseClip;
	public Camera miniMapCam;
	public GameObject ShopPrefab, PickPopUpPrefab, SignalPopUpPrefab, DollarPrefab;
	public GameObject SignalsMsg_Panel;

	void Awake () {
		Singleton<Ref_Controller>.Instance.uiManager_Ref = this;
	}

	/// <summary>
	/// The first guard makes game over fire once: after the timer passes zero, later frames return
	/// early.
	/// </summary>
	void Update () {
		if (timer <= 0)
			return;
		timer -= Time.deltaTime;
		if (timer <= 0) {
			Time.timeScale = 0;
			MiniMapCam (false);
			GetComponent<UIController> ().ShowGameOverUI ();
		}
	}

	public void DoorCloseSoundPlay ()
	{
		if (Constants.isSoundOn ())
			audio.PlayOneShot (doorCloseClip);
	}

	public void DollarAnimation (int val)
	{
		Open (DollarPrefab, transform).GetComponent<UILabel> ().text = val.ToString ();
	}

	public void PickPopUpShow ()
	{
		Time.timeScale = 0;
		Open (PickPopUpPrefab, transform);
	}

	public void SignalPopUpShow ()
	{
		Time.timeScale = 0;
		Open (SignalPopUpPrefab, SignalsMsg_Panel.transform);
	}

	public void MiniMapCam (bool val)
	{
		miniMapCam.enabled = val;
	}

	public void ShopPanelEnable (string name)
	{
		Open (ShopPrefab, transform).name = name;
	}

	GameObject Open (GameObject prefab, Transform parent)
	{
		GameObject obj = Instantiate (prefab) as GameObject;
		obj.transform.parent = parent;
		obj.transform.localPosition = new Vector3 (0, 0, 0);
		obj.transform.localScale = new Vector3 (1, 1, 1);
		return obj;
	}
}
