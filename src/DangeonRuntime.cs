/*
 * Component holding a DangeonSettings reference in EditDangeon, with no behaviour.
 */
using UnityEngine;

public class DangeonRuntime : MonoBehaviour
{
	public DangeonSettings EditDangeon;
}
