/*
 * Trigger zone for one traffic signal. A vehicle entering or leaving shows the signal pop-up, and
 * on leaving it also switches the parent's signal colliders off for ten seconds. SignalOnOffStatus
 * is written by SignalsController; leaving while it is 0 costs one violation and plays a -1 dollar
 * animation.
 */
using UnityEngine;

public class SignalOnOff : MonoBehaviour {

    public int SignalOnOffStatus;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag.Equals("Vehicle"))
        {
            Singleton<Ref_Controller>.Instance.uiManager_Ref.SignalPopUpShow();
        }
        
    }


    void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag.Equals("Vehicle"))
        {
            Singleton<Ref_Controller>.Instance.uiManager_Ref.SignalPopUpShow();
            if (SignalOnOffStatus == 1)
            {
                print("Signal On ");
                // If the parent is a SignalsController, DisableCollider turns off every signal's
                // box collider. This one is then re-enabled so it stays live, and
                // EnableSignalCollider restores the rest 10 seconds later through Invoke.
                transform.parent.gameObject.SendMessage("DisableCollider",SendMessageOptions.DontRequireReceiver);
                gameObject.GetComponent<BoxCollider>().enabled = true;
                Invoke("EnableSignalCollider", 10);
            }
            else
            {
                print("Signal off");
                transform.parent.gameObject.SendMessage("DisableCollider", SendMessageOptions.DontRequireReceiver);
                gameObject.GetComponent<BoxCollider>().enabled = true;
                Invoke("EnableSignalCollider", 10);
				Singleton<Ref_Controller>.Instance.gameManager_Ref.total_violation--;
				Singleton<Ref_Controller>.Instance.uiManager_Ref.DollarAnimation(-1);

            }

        }
    }

    void EnableSignalCollider()
    {
        transform.parent.gameObject.SendMessage("EnableCollider", SendMessageOptions.DontRequireReceiver);
        print("EnableSignalCollider ");
    }
}
