/*
 * Fills a heading label and a details label with the two strings passed to setDescription.
 */
using UnityEngine;

public class DescriptionUiController : MonoBehaviour {

	public UILabel heading;
	public UILabel details;
	

	void Start ()
	{

	}

	
	public void setDescription (string h, string d)
	{
		heading.text = h;
		details.text = d;
	}

}
