/*
 * A base MonoBehaviour that exposes Unity's message methods as virtual methods for subclasses to
 * override.
 */
using UnityEngine;

public class GameBehaviour : MonoBehaviour
{
	protected virtual void Reset() {}

	protected virtual void Awake() {}

	protected virtual void Start() {}

	protected virtual void Update() {}

	protected virtual void OnDestroy() {}
}
