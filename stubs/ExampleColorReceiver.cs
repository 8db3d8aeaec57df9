// Stand-in for the colour picker asset's receiver: the colour last picked.
using UnityEngine;

public class ExampleColorReceiver : MonoBehaviour {

	public Color color;
}
