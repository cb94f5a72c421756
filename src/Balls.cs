/*
 * Stores the remaining lives and mirrors them with five ball indicator objects. Setting Lives to n
 * shows the first n indicators and hides the rest, so 3 shows ball1 to ball3. Values outside 0 to
 * 5 are stored but leave the indicators as they were. The serialized starting value is not shown
 * until the setter first runs.
 */
using UnityEngine;

public class Balls : MonoBehaviour {
	[SerializeField] private GameObject ball1;
	[SerializeField] private GameObject ball2;
	[SerializeField] private GameObject ball3;
	[SerializeField] private GameObject ball4;
	[SerializeField] private GameObject ball5;
	[SerializeField] private int lives = 3;
	
	public int Lives {
		get {return lives;}
		set {
			lives = value;
			if(lives == 1) {
				ball1.SetActive(true);
				ball2.SetActive(false);
				ball3.SetActive(false);
				ball4.SetActive(false);
				ball5.SetActive(false);
			}
			if(lives == 2) {
				ball1.SetActive(true);
				ball2.SetActive(true);
				ball3.SetActive(false);
				ball4.SetActive(false);
				ball5.SetActive(false);
			}
			if(lives == 3) {
				ball1.SetActive(true);
				ball2.SetActive(true);
				ball3.SetActive(true);
				ball4.SetActive(false);
				ball5.SetActive(false);
			}
			if(lives == 4) {
				ball1.SetActive(true);
				ball2.SetActive(true);
				ball3.SetActive(true);
				ball4.SetActive(true);
				ball5.SetActive(false);
			}
			if(lives == 5) {
				ball1.SetActive(true);
				ball2.SetActive(true);
				ball3.SetActive(true);
				ball4.SetActive(true);
				ball5.SetActive(true);
			}
			if(lives == 0) {
				ball1.SetActive(false);
				ball2.SetActive(false);
				ball3.SetActive(false);
				ball4.SetActive(false);
				ball5.SetActive(false);
			}
				
				
		}
	}
}
