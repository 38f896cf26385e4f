// Stand-in for the Colorful image effects (CC_LookupFilter, CC_RGBSplit, CC_RadialBlur,
// CC_ContrastVignette): camera post-effects switched on and off by `enabled`; nothing is drawn.
using UnityEngine;

// Colour grading through a lookup texture.
public class CC_LookupFilter : MonoBehaviour { }

// Splits the red, green and blue channels apart.
public class CC_RGBSplit : MonoBehaviour { }

// Blurs outwards from the centre.
public class CC_RadialBlur : MonoBehaviour { }

// Darkens the screen edges; darkness is the strength (0..100).
public class CC_ContrastVignette : MonoBehaviour
{
	public float darkness;
}
