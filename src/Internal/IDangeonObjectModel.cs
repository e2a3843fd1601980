/*
 * Declares an assembly-internal contract whose implementers accept a position given as a Point.
 */
using UnityEngine;

namespace Internal
{
	internal interface IDangeonObjectModel
	{
		void SetPosition(Point pos);
	}
}
