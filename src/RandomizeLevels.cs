/*
 * Shuffles level numbers 1 to 238 within blocks of seven, once per install, and saves the result
 * under the keys level_1 to level_238. A PlayerPrefs marker stops it from running again. On start
 * it also requests an ad, and on Android the back key quits.
 */
using UnityEngine;

public class RandomizeLevels : MonoBehaviour {
	/// <summary>
	/// Index 0 is never written and stays 0, which no drawn value can equal; slots 1 to 238 hold
	/// the shuffled level numbers.
	/// </summary>
	int [] vektor;
	int random;
	int uniqueFlag;
	int packId;
	// Use this for initialization
	void Start () {
		showAds ();
		// This runs only while the stored randomize key differs from the marker, and a missing key
		// reads as 0, so the mapping is built once and then reused.
		if(PlayerPrefs.GetInt("randomize")!=131321){
			PlayerPrefs.SetInt("randomize",131321);
			vektor=new int [239];
			random=-1;
			uniqueFlag=-1;
			packId=1;
			// Slot k draws from the block of seven that holds k, so a level is only swapped within
			// its pack: for k=9, packId is 2 and the draw is 8 to 14.
			for (int k=1;k<=238;k++)
			{
				do
				{
					uniqueFlag=1;
					// Integer Random.Range excludes its upper bound, so each case yields seven
					// values: case 1 gives 1 to 7, and case 34 gives 232 to 238.
					switch (packId){
					case 1:
						random=Random.Range (1,8);
						break;
					case 2:
						random=Random.Range (8,15);
						break;
					case 3:
						random=Random.Range (15,22);
						break;
					case 4:
						random=Random.Range (22,29);
						break;
					case 5:
						random=Random.Range (29,36);
						break;
					case 6:
						random=Random.Range (36,43);
						break;
					case 7:
						random=Random.Range (43,50);
						break;
					case 8:
						random=Random.Range (50,57);
						break;
					case 9:
						random=Random.Range (57,64);
						break;
					case 10:
						random=Random.Range (64,71);
						break;
					case 11:
						random=Random.Range (71,78);
						break;
					case 12:
						random=Random.Range (78,85);
						break;
					case 13:
						random=Random.Range (85,92);
						break;
					case 14:
						random=Random.Range (92,99);
						break;
					case 15:
						random=Random.Range (99,106);
						break;
					case 16:
						random=Random.Range (106,113);
						break;
					case 17:
						random=Random.Range (113,120);
						break;
					case 18:
						random=Random.Range (120,127);
						break;
					case 19:
						random=Random.Range (127,134);
						break;
					case 20:
						random=Random.Range (134,141);
						break;
					case 21:
						random=Random.Range (141,148);
						break;
					case 22:
						random=Random.Range (148,155);
						break;
					case 23:
						random=Random.Range (155,162);
						break;
					case 24:
						random=Random.Range (162,169);
						break;
					case 25:
						random=Random.Range (169,176);
						break;
					case 26:
						random=Random.Range (176,183);
						break;
					case 27:
						random=Random.Range (183,190);
						break;
					case 28:
						random=Random.Range (190,197);
						break;
					case 29:
						random=Random.Range (197,204);
						break;
					case 30:
						random=Random.Range (204,211);
						break;
					case 31:
						random=Random.Range (211,218);
						break;
					case 32:
						random=Random.Range (218,225);
						break;
					case 33:
						random=Random.Range (225,232);
						break;
					case 34:
						random=Random.Range (232,239);
						break;
						
					}
					// Earlier slots are scanned and a repeat is redrawn until an unused value
					// comes up, so each block ends as a permutation of its seven numbers.
					for (int i=0; i<k && uniqueFlag==1;i++)
					{
						if (vektor[i]==random){
							
							uniqueFlag=0;
						}
					}
				}while(uniqueFlag!=1);
				
				vektor[k]=random;
				// After every seventh slot the next block begins; 34 blocks cover all 238 levels.
				if (k%7==0){
					packId++;}
			}
			for (int j=1;j<=238;j++)
			{
				string naziv= "level_"+j.ToString();
				PlayerPrefs.SetInt (naziv,vektor[j]);
				Debug.Log ("Level :" +j.ToString()+ " = Random Level" +vektor[j].ToString())
					;
			}}



		
	}
	void showAds(){
		AdsGol.instance.showAdWithDelay ();
	}

	// Update is called once per frame
	void Update () {
		if(Application.platform == RuntimePlatform.Android){
			if (Input.GetKeyUp(KeyCode.Escape)) {
				Application.Quit();
			}
		}
	}
}
