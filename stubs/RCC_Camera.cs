// A plain stand-in for the car camera of the RCC car-controller asset, which can't be had here:
// the scripts only find it and switch it off.
public class RCC_Camera : UnityEngine.MonoBehaviour { }
