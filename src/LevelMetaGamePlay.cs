/*
 * Holds per-level settings and steps three particle systems through turns. Turn 1 hands emission
 * from the first system to the second, turn 2 from the second to the third, and turn 3 stops the
 * third. Other values change nothing.
 */
using UnityEngine;

public class LevelMetaGamePlay : MonoBehaviour {

	public Transform firstcamTransform;
	public Transform target;
	public float levelTime=5;
	public ParticleSystem[] particles;

	void Start ()
	{
		
	}

	public void Reduce(int turn)
	{
		if(turn==1){
			particles[0].loop=false;
			particles[0].enableEmission=false;
			particles[1].enableEmission=true;
			particles[1].gameObject.SetActive(true);
		}else if(turn==2){
			particles[1].enableEmission=false;
			particles[2].enableEmission=true;
			particles[2].gameObject.SetActive(true);
		}else if(turn==3){
			particles[2].enableEmission=false;
		}
	}

}
