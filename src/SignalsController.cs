/*
 * Passes green through SignalList in order. The signal at signalNo has status 1 and its Green
 * child active, and it switches to status 0 and Red when the turn moves on. Time is counted in
 * frames, not seconds.
 */
using UnityEngine;

public class SignalsController : MonoBehaviour {

   public GameObject[] SignalList;
	private int timer;
	private int signalNo;
	void Start () {
		signalNo = 0;
	}
	
	// Update is called once per frame
	void Update () {

        TimerToChangeSignalStatus();
	
	}




	private void TimerToChangeSignalStatus()
	{ 
		timer++;
		// Every 300 Update calls (about 5 seconds at 60 fps) the current signal goes red, the
		// index advances with wrap-around (2 to 0 for three signals), and the new one goes green.
		// RedLight and GreenLight act on signalNo, so they must run on each side of the advance.
		if(timer>=300){
			timer=0;
			SignalList[signalNo].GetComponent<SignalOnOff>().SignalOnOffStatus = 0;
			RedLight(true);
			GreenLight(false);
			if(signalNo == SignalList.Length-1){
				signalNo=0;
			}else{
				signalNo++;
			}
			SignalList[signalNo].GetComponent<SignalOnOff>().SignalOnOffStatus = 1;
			RedLight(false);
			GreenLight(true);

		}else{
			SignalList[signalNo].GetComponent<SignalOnOff>().SignalOnOffStatus = 1;
		}
	}

	private void RedLight(bool val)
	{  
		SignalList[signalNo].transform.FindChild("Red").gameObject.SetActive(val);
	}

	private void GreenLight(bool val)
	{  
		SignalList[signalNo].transform.FindChild("Green").gameObject.SetActive(val);
	}



    public void DisableCollider()
    { 
       for(int i=0; i<SignalList.Length;i++){ 
            SignalList[i].GetComponent<BoxCollider>().enabled = false;
        }
        print("DisableCollider");
    }

    public void EnableCollider()
    {
        for (int i = 0; i<SignalList.Length; i++)
        {
            SignalList[i].GetComponent<BoxCollider>().enabled = true;
        }
        print("EnableCollider");

    }




}
