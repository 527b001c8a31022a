/*
 * Keeps a single ad manager alive across scene loads, reached through Instance, whose cache and
 * availability calls do no work and report no ads.
 */
using UnityEngine;

public class ChartBoostManager : MonoBehaviour
{
	private static ChartBoostManager instance;

	public static ChartBoostManager Instance
	{
		get
		{
			if (instance == null)
			{
				Debug.LogError("ChartBoostManager instance does not exist");
			}
			return instance;
		}
	}

	private void Awake()
	{
		instance = this;
		// Keeps this object when new scenes load so Instance stays valid.
		DontDestroyOnLoad(this);
	}

	private void Start()
	{
		cacheAds();
	}

	private void cacheAds()
	{
	}

	public void showChartBoostAds()
	{
		cacheAds();
	}

	public bool checkChartBoostAvailable()
	{
		return false;
	}

	private void OnApplicationPause(bool paused)
	{
	}

	private void Update()
	{
	}
}
