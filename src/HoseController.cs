/*
 * Switches every assigned particle emitter on or off together through emitOn and emitOff.
 */
using UnityEngine;

public class HoseController : MonoBehaviour {

	public ParticleEmitter[]  emiiters;

	void Start ()
	{
	
	}

	public void emitOn(){
		for(int  i=0; i<emiiters.Length; i++){
			emiiters[i].emit=true;
		}
	}

	public void emitOff(){
		for(int  i=0; i<emiiters.Length; i++){
			emiiters[i].emit=false;
		}
	}

}
