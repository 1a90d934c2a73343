// Stand-ins for the mesh modifiers MegaRope and MegaBend: plain holders of the values the scripts
// set. Bending a mesh is a renderer's work, which is not done here.
using UnityEngine;

public class MegaRope : MonoBehaviour
{
	public Vector3 gravity;
}

public class MegaBend : MonoBehaviour
{
	public float angle;
}
