/*
 * Pages a row of six level screens horizontally by setting this object's local x to one of six
 * stored positions. Update turns a finished horizontal touch swipe into a previous or next page
 * call, and the buttons can call the same methods. After each move, PuntoSelec highlights the page
 * indicator that matches posActual.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DejarEnPuntoJustoNiveles : MonoBehaviour {

	public float pos1;
	public float pos2;
	public float pos3;
	public float pos4;
	public float pos5;
	public float pos6;

	/// <summary>
	/// Minimum horizontal travel, in screen pixels, from touch start to touch end; shorter touches
	/// are ignored.
	/// </summary>
	public float minSwipeDistX;
	private Vector2 startPos;

	/// <summary>
	/// Current page, kept in the range 1 to 6 because both paging methods stop at the ends.
	/// </summary>
	public int posActual;

	public Image p1;
	public Image p2;
	public Image p3;
	public Image p4;
	public Image p5;
	public Image p6;
	public Sprite SelecOsc;
	public Sprite NoSelec;
	
	void Start () {
		posActual=1;
		transform.localPosition=new Vector3(pos1,0,0);
		PuntoSelec();
	}
	
	void Update () {
		if(Input.touchCount>0)
		{
			// Only the first touch is tracked.
			Touch touch= Input.touches[0];
			switch(touch.phase)
			{
				case TouchPhase.Began:
				    startPos=touch.position;
				break;
				case TouchPhase.Ended:
				   // Only the x components are compared, so vertical movement is ignored; from x
				   // 300 to x 120, the distance is 180.
				   float swipeDistHorizontal=(new Vector3(touch.position.x,0,0)-new Vector3(startPos.x,0,0)).magnitude;
				   if(swipeDistHorizontal>minSwipeDistX){
				       float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
				       // A rightward swipe goes to the previous page. In the example above, the
				       // sign is -1, a leftward swipe, so it goes to the next page.
				       if(swipeValue>0)//derecha
				        {
							AnteriorPagina();
				         }
				       else if(swipeValue<0)//izq
				         {
					        SiguientePagina();
						 }
				     }
				break;
			}
		}
	}

	public void SiguientePagina()
	{
		switch(posActual)
		{
			case 1:            
		  	transform.localPosition=new Vector3(pos2,0,0);
			posActual++;
		  	break;
		  	case 2:
		  	transform.localPosition=new Vector3(pos3,0,0);
			posActual++;
		  	break;
		  	case 3:
		  	transform.localPosition=new Vector3(pos4,0,0);
			posActual++;
		  	break;
		  	case 4:
		  	transform.localPosition=new Vector3(pos5,0,0);
			posActual++;
		  	break;
		  	case 5:
		  	transform.localPosition=new Vector3(pos6,0,0);
			posActual++;
		  	break;
		  	// On the last page the position is set again without incrementing, so extra swipes
		  	// stay on page 6.
		  	case 6:
		  	transform.localPosition=new Vector3(pos6,0,0);
		  	break;
		}
		PuntoSelec();
	}

	public void AnteriorPagina()
	{
		switch(posActual)
		{
			// On the first page the position is set again without decrementing, keeping posActual
			// at 1.
			case 1:        
		  	transform.localPosition=new Vector3(pos1,0,0);
		  	break;
		  	case 2:
		  	transform.localPosition=new Vector3(pos1,0,0);
			posActual--;
		  	break;
		  	case 3:
		  	transform.localPosition=new Vector3(pos2,0,0);
			posActual--;
		  	break;
		  	case 4:
		  	transform.localPosition=new Vector3(pos3,0,0);
			posActual--;
		  	break;
		  	case 5:
		  	transform.localPosition=new Vector3(pos4,0,0);
			posActual--;
		  	break;
		  	case 6:
		  	transform.localPosition=new Vector3(pos5,0,0);
			posActual--;
		  	break;
		}
		PuntoSelec();
	}

	/// <summary>
	/// Gives the indicator for posActual the selected sprite and all five others the unselected
	/// one; a value outside 1 to 6 leaves every indicator unchanged.
	/// </summary>
	public void PuntoSelec()
	{
		switch(posActual)
		{
			case 1:
			p1.sprite=SelecOsc;
			p2.sprite=NoSelec;
			p3.sprite=NoSelec;
			p4.sprite=NoSelec;
			p5.sprite=NoSelec;
			p6.sprite=NoSelec;
			break;
			case 2:
			p1.sprite=NoSelec;
			p2.sprite=SelecOsc;
			p3.sprite=NoSelec;
			p4.sprite=NoSelec;
			p5.sprite=NoSelec;
			p6.sprite=NoSelec;
			break;
			case 3:
			p1.sprite=NoSelec;
			p2.sprite=NoSelec;
			p3.sprite=SelecOsc;
			p4.sprite=NoSelec;
			p5.sprite=NoSelec;
			p6.sprite=NoSelec;
			break;
			case 4:
			p1.sprite=NoSelec;
			p2.sprite=NoSelec;
			p3.sprite=NoSelec;
			p4.sprite=SelecOsc;
			p5.sprite=NoSelec;
			p6.sprite=NoSelec;
			break;
			case 5:
			p1.sprite=NoSelec;
			p2.sprite=NoSelec;
			p3.sprite=NoSelec;
			p4.sprite=NoSelec;
			p5.sprite=SelecOsc;
			p6.sprite=NoSelec;
			break;
			case 6:
			p1.sprite=NoSelec;
			p2.sprite=NoSelec;
			p3.sprite=NoSelec;
			p4.sprite=NoSelec;
			p5.sprite=NoSelec;
			p6.sprite=SelecOsc;
			break;
		}
	}
}
