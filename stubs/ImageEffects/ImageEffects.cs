// Stand-in for three camera image effects of Unity's standard assets. No rendering here: they
// are behaviours with the members src/ uses.
using UnityEngine;

public class NoiseEffect : MonoBehaviour { }
public class GrayscaleEffect : MonoBehaviour { }
public class ColorCorrectionCurves : MonoBehaviour { public float saturation = 1; }
