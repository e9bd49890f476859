// Stand-in for the ad component that a dialog adds: no ad is fetched or shown.
using UnityEngine;

public class FinalSceneAds : MonoBehaviour
{
}
