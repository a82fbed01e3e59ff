/*
 * Runs a first-run tutorial highlight through four objects in order (forward, grab, second
 * forward, play), then sets "Brillos" to 1. Once it is 1, no method here changes anything, so
 * later sessions show no highlights.
 */
using UnityEngine;

public class BrilloBotonesTutoInicial : MonoBehaviour {

	public GameObject brilloAdelante;
	public GameObject brilloAgarrar;
	public GameObject brilloAdelante2;
	public GameObject brilloPlay;

	/// <summary>
	/// Counts the steps DaleCandela has taken: values 0 to 3 pick the highlight swap, and from 4 on
	/// calls do nothing.
	/// </summary>
	private int contador;
	void Start () {
		if(!PlayerPrefs.HasKey("Brillos"))
		{
			PlayerPrefs.SetInt("Brillos",0);
			brilloAdelante.SetActive(true);
		}
	}

	/// <summary>
	/// Each call hides the current highlight and shows the next; the fourth call hides the last one
	/// and marks the tutorial done.
	/// </summary>
	public void DaleCandela()
	{
		if(PlayerPrefs.GetInt("Brillos")==0)
		{
			if(contador==0)
			{
				brilloAdelante.SetActive(false);
				brilloAgarrar.SetActive(true);
				contador++;
			}
			else if(contador==1)
			{
				brilloAgarrar.SetActive(false);
				brilloAdelante2.SetActive(true);
				contador++;
			}
			else if(contador==2)
			{
				brilloAdelante2.SetActive(false);
				brilloPlay.SetActive(true);
				contador++;
			}
			else if(contador==3)
			{
				brilloPlay.SetActive(false);
				PlayerPrefs.SetInt("Brillos",1);
				contador++;
			}
		}
	}

	/// <summary>
	/// click1 to click4 each do one fixed swap, matching DaleCandela steps 0 to 3, without reading
	/// or changing contador.
	/// </summary>
	public void click1()
	{
		if(PlayerPrefs.GetInt("Brillos")==0){
			brilloAdelante.SetActive(false);
			brilloAgarrar.SetActive(true);
		}
	}

	public void click2()
	{
		if(PlayerPrefs.GetInt("Brillos")==0){
			brilloAgarrar.SetActive(false);
			brilloAdelante2.SetActive(true);
		}
	}

	public void click3()
	{
		if(PlayerPrefs.GetInt("Brillos")==0){
			brilloAdelante2.SetActive(false);
			brilloPlay.SetActive(true);
		}
	}

	public void click4()
	{
		if(PlayerPrefs.GetInt("Brillos")==0){
			brilloPlay.SetActive(false);
			PlayerPrefs.SetInt("Brillos",1);
		}
	}
}
