/*
 * Runs one round of a letter-puzzle level. Start reads the saved level and answer through
 * ReadDataXml, lays out tile slots, and deals the answer letters onto random keyboard keys. Update
 * then moves a tapped key onto the first empty tile or back home, and checks the answer once every
 * tile is filled. The buttons and tiles lists must be filled through RegisterButton and
 * RegisterTile before Start deals letters. Keys, tiles and the madeWordLength count are shared
 * state that taps, reset and the coin-paid hints all rewrite.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainGameScript : MonoBehaviour
{

	/// <summary>
	/// Set in Awake; the Instance getter only logs an error when it is null and still returns null.
	/// </summary>
	private static MainGameScript instance;
	public Camera gameCam;
	public Transform tile;
	public tk2dUIItem playButton;
	public tk2dTextMesh typeText;
	public tk2dUIItem resetButton;
	public tk2dUIItem nextButton;
	public tk2dTextMesh levelLabel;
	public tk2dTextMesh coinsLabel;
	public GameObject shopObject;
	public GameObject hintsObject;
	public GameObject gameplatStuff;
	public GameObject keyboardButtonObject;
	/// <summary>
	/// Hint prices in coins; each hint compares them with the saved count before charging, and
	/// opens the shop when the count is too low.
	/// </summary>
	private static int costOfShowLetter = 50;
	private static int costOfRemoveLetters = 90;
	private static int costOfShowAnswer = 200;
	private static int costOfMoreMoves = 100;

	/// <summary>
	/// List order matters: ShowLetter takes the first matching key it finds in this order.
	/// </summary>
	private List<KeyboardButtonScript> buttons = new List<KeyboardButtonScript>();
	/// <summary>
	/// The checks treat tiles[i] as the slot for letter i of the answer with spaces removed.
	/// </summary>
	private List<TilesScript> tiles = new List<TilesScript>();

	/// <summary>
	/// Start sets this to the raw answer length, spaces included; createTiles then cuts it to the
	/// letter count.
	/// </summary>
	private int wordLength;
	/// <summary>
	/// Number of keys now placed on tiles, hinted ones included. The answer is checked when it
	/// reaches wordLength.
	/// </summary>
	private int madeWordLength;

	/// <summary>
	/// Marks each position of the raw answer: 1 for a space, -1 for a letter. One entry more than
	/// the answer, for the look-ahead after the last letter.
	/// </summary>
	int[] spaces;

	/// <summary>
	/// Pool for filler keys; every pick is uniform over these 26 letters.
	/// </summary>
	private static string alphabetEN = "QWERTYUIOPASDFGHJKLZXCVBNM";
	public int currentLevel;
	/// <summary>
	/// Set once the answer is correct; it blocks further checks and most hints.
	/// </summary>
	public bool isPassed;

	private bool isPlayed;


	public tk2dSprite smallSprite;
	public tk2dSprite bigSprite;
	public tk2dSprite hintsButton;
	public tk2dUIItem freeCoins;

	private float spriteOpacity = 1f;

	public float scaleForTiles = 1f;


	public static MainGameScript Instance
	{
		get
		{
			if (MainGameScript.instance == null)
				Debug.LogError("MainGameScript instance does not exist");
			return MainGameScript.instance;
		}
	}
	
	void Awake() 
	{
		MainGameScript.instance = this;
	}

	/// <summary>
	/// The call order matters: spaces must exist before createTiles, and createTiles must shrink
	/// wordLength before fillButtonsWithCharacters indexes the space-free answer with it.
	/// </summary>
	void Start () 
	{
		freeCoins.gameObject.SetActive(AdColonyManager.Instance.checkAvailable());
		isPlayed=false;
		Debug.Log("MAIN GAME SCRIPT STARTED");
		isPassed = false;
		// Zero coins together with level 0, with no coins ever saved, is taken to mean a first run,
		// which grants 200 starting coins.
		if (ReadDataXml.Instance.getCoinsCount() == 0 && ReadDataXml.Instance.getLevel() == 0 && !PlayerPrefs.HasKey("coins")) 
		{
			ReadDataXml.Instance.saveCoinsCount(200);
			ReadDataXml.Instance.setProgressFull();
		}
		shopObject.SetActive(false);
		hintsObject.SetActive(false);
		currentLevel = ReadDataXml.Instance.getLevel();

		// Shows an ad on displayed levels 3, 6, 9 and so on; for example, currentLevel 2 gives 3 %
		// 3 == 0.
		if((currentLevel+1)%3==0)
		{
			AdsGol.instance.showAd();
		}
		if((currentLevel+1)%10==0)
		{
		}
		if(currentLevel+1==6)
		{
		}
		setCoinsLabel();
		levelLabel.text = (currentLevel + 1).ToString();
		levelLabel.Commit();

		// Later methods look the answer up again by the same call, so tiles, keys and check agree
		// only while it returns the same index.
		wordLength = ReadDataXml.Instance.songs[ReadDataXml.Instance.getRandomLevel()].answer.Length;


		resetButton.enabled = false;



		spaces = new int[wordLength + 1];
		createTiles ();
		fillButtonsWithCharacters ();
		loadBigSprite ();
		setProgress();
		// The hint lamp starts wobbling after 3 seconds.
		InvokeRepeating("moveLampLeft",3f,0.01f);
	}
	/// <summary>
	/// Steps the raw rotation z by 0.1 a call until it equals -1, then hands over to moveLampRight
	/// after a 3 second pause; moveLampRight mirrors this toward +1.
	/// </summary>
	private void moveLampLeft()
	{
		if(hintsButton.transform.localRotation.z==-1)
		{
			CancelInvoke("moveLampLeft");
			InvokeRepeating("moveLampRight",3f,0.001f);
		}
		else
		{
			Quaternion q = hintsButton.transform.localRotation;
			q.z-=0.1f;
			hintsButton.transform.localRotation=q;
		}
	}
	private void moveLampRight()
	{
		if(hintsButton.transform.localRotation.z==1)
		{
			CancelInvoke("moveLampRight");
			InvokeRepeating("moveLampLeft",3f,0.001f);
		}
		else
		{
			Quaternion q = hintsButton.transform.localRotation;
			q.z+=0.1f;
			hintsButton.transform.localRotation=q;
		}

	}
	public void setProgress()
	{
	}
	public void loadBigSprite()
	{
		MosaicScript.Instance.createImage(ReadDataXml.Instance.songs[ReadDataXml.Instance.getRandomLevel()].answer);

	}
	/// <summary>
	/// Loads the texture resource named after the answer plus "_s", pivots it at its center at 30
	/// pixels per meter, and places the new sprite at (1, 5, -3).
	/// </summary>
	public void loadSmallSprite()
	{
		string picName = ReadDataXml.Instance.songs[ReadDataXml.Instance.getRandomLevel()].answer;
		Texture tex = (Texture)Resources.Load(picName+"_s");
		Rect texRect = new Rect( 0.0f, 0.0f, tex.width, tex.height );
		Vector2 pivotPoint = new Vector2(texRect.width/2, texRect.height/2);
		tk2dSpriteCollectionSize size = tk2dSpriteCollectionSize.PixelsPerMeter(30f);
		
		GameObject newSprite = tk2dSprite.CreateFromTexture(tex, size, texRect, pivotPoint);
		smallSprite = newSprite.GetComponent<tk2dSprite>();
		
		Vector3 pos = smallSprite.transform.localPosition;
		pos.y=5f;
		pos.x=1f;
		pos.z=-3f;
		smallSprite.transform.localPosition=pos;
	}
	/// <summary>
	/// Each repeating call lowers alpha by 0.005, so fading from 1 takes 200 calls before it
	/// cancels itself by name.
	/// </summary>
	public void makeSpriteTransparent()
	{
		smallSprite.color = new Color(1f,1f,1f,spriteOpacity);
		spriteOpacity-=0.005f;
		if(spriteOpacity<=0)
			CancelInvoke("makeSpriteTransparent");
	}
		
	public void setCoinsLabel()
	{
		coinsLabel.text = ReadDataXml.Instance.getCoinsCount().ToString();
		coinsLabel.Commit();
	}

	/// <summary>
	/// moveShopUp raises the shop by 0.25 per call until y reaches 0, then hides the gameplay
	/// objects; from y = -50 that is 200 steps.
	/// </summary>
	public void showShop()
	{
		shopObject.SetActive(true);
		InvokeRepeating("moveShopUp",0.01f,0.001f);
	}
	private void moveShopUp()
	{
		if(shopObject.transform.localPosition.y>=0f)
		{
			CancelInvoke("moveShopUp");
			gameplatStuff.SetActive(false);
		}
		else
		{
			Vector3 vec = shopObject.transform.localPosition;
			vec.y+=0.25f;
			shopObject.transform.localPosition=vec;
		}
	}
	/// <summary>
	/// Mirror of showShop: the panel slides down until y is at most 0.
	/// </summary>
	public void showHints()
	{
		hintsObject.SetActive(true);
		InvokeRepeating("moveHintsDown",0.01f,0.001f);
	}
	private void moveHintsDown()
	{
		if(hintsObject.transform.localPosition.y<=0f)
		{
			CancelInvoke("moveHintsDown");
			gameplatStuff.SetActive(false);
		}
		else
		{
			Vector3 vec = hintsObject.transform.localPosition;
			vec.y-=0.25f;
			hintsObject.transform.localPosition=vec;
		}
	}
	/// <summary>
	/// Gameplay is shown again at once, so it is visible while the shop slides down to -50 and is
	/// then deactivated.
	/// </summary>
	public void hideShop()
	{
		gameplatStuff.SetActive(true);
		InvokeRepeating("moveShopDown",0.01f,0.001f);
	}
	private void moveShopDown()
	{
		if(shopObject.transform.localPosition.y<=-50f)
		{
			CancelInvoke("moveShopDown");
			shopObject.SetActive(false);
		}
		else
		{
			Vector3 vec = shopObject.transform.localPosition;
			vec.y-=0.25f;
			shopObject.transform.localPosition=vec;
		}
	}
	public void hideHints()
	{
		gameplatStuff.SetActive(true);
		InvokeRepeating("moveHintsUp",0.03f,0.001f);
	}
	private void moveHintsUp()
	{
		if(hintsObject.transform.localPosition.y>=50f)
		{
			CancelInvoke("moveHintsUp");
			hintsObject.SetActive(false);
		}
		else
		{
			Vector3 vec = hintsObject.transform.localPosition;
			vec.y+=0.25f;
			hintsObject.transform.localPosition=vec;
		}
	}
	/// <summary>
	/// Spaces in the raw answer split it into words; s counts spaces, and s1 to s4 count letters in
	/// words one to four, so letters of a fifth word fall in none. Sizing uses the raw length: over
	/// 8 gives scale 0.85 with spacing 2.1, and over 10 gives 0.55 with 1.5.
	/// </summary>
	private void createTiles()
	{
		float addValue = 2.5f;

		if(wordLength>8)
		{
			scaleForTiles = 0.85f;
			addValue = 2.1f;
		}
		if(wordLength>10)
		{
			scaleForTiles=0.55f;
			addValue=1.5f;
		}
		int s=0;
		int s1=0;
		int s2 =0;
		int s3 = 0;
		int s4 = 0;
		for(int i=0; i<wordLength; i++)
		{
			if(ReadDataXml.Instance.songs[ReadDataXml.Instance.getRandomLevel()].answer[i].ToString()== " ")
			{
				s++;
				spaces[i]=1;
			}
			else
			{
				spaces[i]=-1;


				if(s==0)s1++;

				if(s==1)s2++;

				if(s==2)s3++;

				if(s==3)s4++;
			}
		}
		// From here on wordLength counts letters only. Every later check compares against this
		// value.
		wordLength-=s;
			
		// Centers a single row. For example, four letters, one space and spacing 2.5 give x = 0.8
		// - 5*2.5/2 = -5.45.
		float x = 0.8f - ((wordLength+s)*addValue/2f);
		if(s>=2)
		{
			// With two or more spaces, the first row is centered on the first two words plus one
			// gap.
			x = 1.8f - ((s1+s2+addValue)*addValue/2f);
		}


		float h = -10.3f;
		if(s>1)
		{
			h=-9f;
		}
		// sp is one more than the spaces passed, so i+sp is the raw index just after letter i. For
		// "AB CD", i=1 reads spaces[2]=1, and i=3 reads the spare last entry, 0.
		int sp = 1;
		for(int i=0; i<wordLength; i++)
		{
			// The prefab's scale is set before each Instantiate, so every clone copies it.
			Vector3 v = new Vector3(scaleForTiles,scaleForTiles,scaleForTiles);

			tile.transform.localScale= v;

			Instantiate(tile, new Vector3(x,h,0), Quaternion.identity);


			// With one space, the gap after the first word adds one extra step.
			if(spaces[i+sp]==1&&s==1)
			{
				x+=addValue;
				sp++;
			}

			if(spaces[i+sp]==1&&s>=2)
			{
				x+=addValue;
				// sp equals 2 only at the second space, so the row breaks there: the third and
				// fourth words restart on a lower row centered on their own letters.
				if(sp==2)
				{
					h=-11.4f;
					x=1.1f - ((s3+s4+addValue)*addValue/2f);
				}
				sp++;
			}

			x+=addValue;
		}

	}
	/// <summary>
	/// Puts each answer letter on a distinct random key, then fills the remaining keys with random
	/// letters. This needs at least wordLength registered keys, or the retry loop never ends.
	/// </summary>
	private void fillButtonsWithCharacters()
	{
		// Answer letter i goes to one random key, and indexOfAnswerCharacter keeps i for
		// ShowAnswer.
		string temp = ReadDataXml.Instance.songs[ReadDataXml.Instance.getRandomLevel()].answer.Replace(" ",string.Empty);
		for(int i=0; i<wordLength; i++)
		{
			int z = Random.Range(0,buttons.Count);

			if(buttons[z].isCharacter==false)
			{
				buttons[z].setCharacter(temp[i].ToString());
				buttons[z].isCharacter=true;

				buttons[z].indexOfAnswerCharacter=i;

			}
			else
			{
				// Undoes the increment, so this letter is redealt when the chosen key already
				// holds one.
				i--;
			}
		}
		foreach (KeyboardButtonScript k in buttons) 
		{
			if(!k.isCharacter)
			{
				// Fillers can repeat answer letters; isRandomChar marks them for RemoveLetters.
				k.setCharacter(getRandomCharacter());
				k.isRandomChar=true;
			}
		}

	}
	
	void OnApplicationPause( bool paused ) 
	{
		if ( !paused ) 
		{
		} else 
		{
		}
	}
	
	/// <summary>
	/// On Android, Escape returns to the menu scene. A click raycasts from the game camera and acts
	/// on the key whose collider was hit.
	/// </summary>
	void Update () 
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				Application.LoadLevel("MainMenuScene");
			}
		}

		if(Input.GetButtonDown("Fire1"))
		{
			Ray mouseRay = gameCam.ScreenPointToRay(Input.mousePosition);
			RaycastHit mouseHit = new RaycastHit();

			if(Physics.Raycast(mouseRay, out mouseHit))
			{
				foreach(KeyboardButtonScript b in buttons)
				{
					if(b.ColliderTransform == mouseHit.transform)
					{
						if(!b.isOnTile)
						{
							if(madeWordLength<wordLength)
							{
								Vector3 posForButton =b.transform.localPosition;
								int tileIndex = -1;
								// Takes the first empty tile in list order, so letters fill left
								// to right whatever order the keys are tapped in.
								for(int i=0; i<tiles.Count; i++)
								{
									TilesScript t = tiles[i];
									if(t.isEmpty)
									{
										posForButton=t.defaultPosition;
										// z = -6 draws the key in front of its tile.
										posForButton.z=-6f;
										t.isEmpty=false;
										tileIndex=i;
										break;
									}
								}

								b.setPosition(posForButton);
								b.indexOfTile=tileIndex;

								b.isOnTile=true;

								madeWordLength++;

								// Across the class, the reset button sits at z = -4 while enabled
								// and at z = 1 while disabled.
								resetButton.transform.localPosition =new Vector3(resetButton.transform.localPosition.x,resetButton.transform.localPosition.y,-4f);
								resetButton.enabled=true;

							}
						}
						else
						{
							// Keys pinned by ShowLetter cannot be removed by tapping.
							if(!b.isHinted)
							{
								if(b.indexOfTile>=0)
								{
									TilesScript t = tiles[b.indexOfTile];
									t.isEmpty=true;
								}
								b.isOnTile=false;
								b.isHinted=false;
								b.indexOfTile=-1;
								b.setDefaultPosition();
								madeWordLength--;
								if(madeWordLength==0)
								{
									resetButton.transform.localPosition =new Vector3(resetButton.transform.localPosition.x,resetButton.transform.localPosition.y,1f);
									resetButton.enabled=false;
								}
							}
						}
						// Runs after both a placement and a removal, but checks only when every
						// slot is counted and the level is not yet passed.
						if(madeWordLength == wordLength && isPassed==false)
						{
							checkForCorrectAnswer();
						}
					}

				}


			}
			
		}

	}
	/// <summary>
	/// For each letter index i, any key whose indexOfTile is i must show temp[i]; keys with
	/// indexOfTile -1 are not compared.
	/// </summary>
	private void checkForCorrectAnswer()
	{
		string temp = ReadDataXml.Instance.songs[ReadDataXml.Instance.getRandomLevel()].answer.Replace(" ",string.Empty);
		bool flag = true;
		for(int i=0; i<wordLength; i++)
		{
			foreach(KeyboardButtonScript b1 in buttons)
			{
				if(b1.indexOfTile == i)
				{
					if(b1.getCharacter()!=temp[i].ToString())
					{
						flag=false;
					}
				}
			}

		}
		if(flag==true)
		{
			isPassed=true;
			Debug.Log("IS CORRECT");

			// After 0.4 s the keyboard and tiles are hidden, and from 0.3 s the next button slides
			// up; the IsInvoking guard stops a second repeating move from stacking.
			Invoke("setButtonsUnActive",0.4f);
			if(!IsInvoking("moveNextButton"))
			{
				InvokeRepeating("moveNextButton",0.3f,0.001f);
			}

			MosaicScript.Instance.setDefaultPos();

			AudioClip sound = (AudioClip)Resources.Load("bravo");
			AudioSource.PlayClipAtPoint(sound, new Vector3(), 2.5f);


		}
		else
		{
			AudioClip sound = (AudioClip)Resources.Load("lose");
			AudioSource.PlayClipAtPoint(sound, new Vector3(), 2.5f);

		}

	}

	private void setButtonsUnActive()
	{
		keyboardButtonObject.SetActive(false);
		foreach (TilesScript t1 in tiles) 
		{
			t1.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Only before the last song does it save the next level and add 5 coins; the scene reloads
	/// either way, so the last level replays.
	/// </summary>
	public void goNextLevel()
	{
		if(currentLevel!=ReadDataXml.Instance.songs.Count-1)
		{
			ReadDataXml.Instance.saveLevel((ReadDataXml.Instance.getLevel()+1));
			ReadDataXml.Instance.saveCoinsCount(ReadDataXml.Instance.getCoinsCount()+5);
			ReadDataXml.Instance.setProgressFull();
		}

		Application.LoadLevel("GamePlayScene");
	}
	/// <summary>
	/// Raises the next button by 0.1 per call and stops once y reaches -16.1.
	/// </summary>
	private void moveNextButton()
	{
		Vector3 vec = nextButton.transform.localPosition;
		vec.y+=0.1f;
		nextButton.transform.localPosition=vec;

		if(nextButton.transform.localPosition.y>=-16.1f)
		{
			CancelInvoke("moveNextButton");
		}
	}
	public void RegisterButton(KeyboardButtonScript who)
	{
		
		buttons.Add(who);
		
	}
	public void RegisterTile(TilesScript who)
	{		
		tiles.Add(who);		
	}

	private string getRandomCharacter()
	{
		char[] charac =alphabetEN.ToCharArray();
		return charac[Random.Range(0,charac.Length)].ToString();
	}

	/// <summary>
	/// Sends every placed key that is neither hinted nor deleted home, then rebuilds madeWordLength
	/// as the number of hinted keys.
	/// </summary>
	public void resetButtonPositions()
	{

		madeWordLength=0;
		foreach(KeyboardButtonScript b in buttons) 
		{
			if(!b.isDeleted)
			{
				if(!b.isHinted)
				{
					if(b.isOnTile==true)
					{
						tiles[b.indexOfTile].isEmpty=true;
						b.setDefaultPosition();
						b.isOnTile=false;
						b.indexOfTile=-1;
					}
				}

			}
			if(b.isHinted)
			{
				madeWordLength++;
			}


		}
		resetButton.transform.localPosition =new Vector3(resetButton.transform.localPosition.x,resetButton.transform.localPosition.y,1f);
		resetButton.enabled=false;
	}


	/// <summary>
	/// Clears every unpinned placed key, then pins a key with the right letter on a random empty
	/// tile. The wordLength != madeWordLength guard leaves at least one empty tile, so the do-while
	/// ends. The first matching key that is neither hinted nor deleted is used, and a full count
	/// triggers the check.
	/// </summary>
	public void ShowLetter()
	{
		Debug.Log("ShowLetterPressed");
		if(ReadDataXml.Instance.getCoinsCount()>= costOfShowLetter)
		{
			if(wordLength!=madeWordLength)
			{
				ReadDataXml.Instance.saveCoinsCount(ReadDataXml.Instance.getCoinsCount()-costOfShowLetter);
				setCoinsLabel();
				foreach (KeyboardButtonScript k in buttons) 
				{
					if(k.isOnTile && !k.isHinted)
					{
						k.setDefaultPosition();
						k.isOnTile=false;
						tiles[k.indexOfTile].isEmpty=true;
						k.indexOfTile=-1;
						madeWordLength--;
					}
				}
				int i=-1;
				string temp = ReadDataXml.Instance.songs[ReadDataXml.Instance.getRandomLevel()].answer.Replace(" ",string.Empty);
				
				do 
				{
					i = Random.Range(0,wordLength);
					
				} while(tiles[i].isEmpty == false);
				
				KeyboardButtonScript button =null;
				
				for(int j=0; j<buttons.Count;j++)
				{
						if(buttons[j].getCharacter()==temp[i].ToString() && !buttons[j].isHinted && !buttons[j].isDeleted)
						{
							button = buttons[j];
							break;
						}
				}
				tiles[i].isEmpty=false;
				Vector3 buttonPos = tiles[i].defaultPosition;
				buttonPos.z=-6f;
				button.isHinted=true;
				button.isOnTile=true;
				button.setPosition(buttonPos);
				madeWordLength++;

				if(madeWordLength == wordLength)
				{
					checkForCorrectAnswer();
				}

			}
		}
		else
		{
			showShop();
		}
	}
	/// <summary>
	/// Filler keys drop 100 units and are flagged deleted, answer keys go home, and madeWordLength
	/// becomes the number of hinted keys.
	/// </summary>
	public void RemoveLetters()
	{
		Debug.Log("RemoveLettersPressed");
		if(ReadDataXml.Instance.getCoinsCount()>=costOfRemoveLetters)
		{
			if(!isPassed)
			{
				ReadDataXml.Instance.saveCoinsCount(ReadDataXml.Instance.getCoinsCount()-costOfRemoveLetters);
				setCoinsLabel();
				madeWordLength=0;
				foreach(KeyboardButtonScript b in buttons) 
				{
					if(!b.isHinted)
					{
						if(b.isOnTile)
						{
							tiles[b.indexOfTile].isEmpty=true;

						}
						b.indexOfTile=-1;
						b.isOnTile=false;
						if(b.isRandomChar)
						{
							Vector3 v = b.transform.localPosition;
							v.y-=100f;
							b.transform.localPosition=v;
							b.isDeleted=true;
						}
						else
						{
							
							b.setDefaultPosition();
						}
					}
					else
					{
						madeWordLength++;
					}
					
				}
				resetButton.transform.localPosition =new Vector3(resetButton.transform.localPosition.x,resetButton.transform.localPosition.y,1f);

			}

		}
		else
		{
			showShop();
		}

	}
	/// <summary>
	/// Returns all keys home, then places each answer key on the tile matching its
	/// indexOfAnswerCharacter and runs the check directly.
	/// </summary>
	public void ShowAnswer()
	{
		Debug.Log("ShowAnswerPressed");
		if(ReadDataXml.Instance.getCoinsCount()>=costOfShowAnswer)
		{
			if(!isPassed)
			{
				resetButtonPositions();
				ReadDataXml.Instance.saveCoinsCount(ReadDataXml.Instance.getCoinsCount()-costOfShowAnswer);
				setCoinsLabel();
				foreach(TilesScript t in tiles)
				{
					t.isEmpty=true;
				}
				foreach(KeyboardButtonScript b in buttons) 
				{
					b.setDefaultPosition();
					if(b.indexOfAnswerCharacter!=-1)
					{
						Vector3 posit = tiles[b.indexOfAnswerCharacter].defaultPosition;
						posit.z=-6f;
						b.setPosition(posit);


					}

				}
				checkForCorrectAnswer();
			}
		}
		else
		{
			showShop();
		}
	}
	/// <summary>
	/// Charges 100 coins and resets progress through ReadDataXml when the level is not passed;
	/// without enough coins it does nothing.
	/// </summary>
	public void AddMoreMoves()
	{
		if(ReadDataXml.Instance.getCoinsCount()>=costOfMoreMoves)
		{
			if(!isPassed)
			{
				ReadDataXml.Instance.saveCoinsCount(ReadDataXml.Instance.getCoinsCount()-costOfMoreMoves);
				ReadDataXml.Instance.setProgressFull();
				setProgress();
			}

		}

	}

}
