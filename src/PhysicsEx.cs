/*
 * Reports whether an axis-aligned box is free of colliders in layerMask. It gathers candidates
 * with a sphere or circle, then tests their bounds exactly.
 */
using UnityEngine;

public static class PhysicsEx {
	
	public static bool CheckBounds(Vector3 position, Vector3 boundsSize, int layerMask) {
		Bounds bounds = new Bounds(position, boundsSize);
		
		float sqrMagnitude = bounds.extents.sqrMagnitude;
		// The radius is the extent length times √2, which exceeds the box's half-diagonal: size
		// (2,2,2) gives extents (1,1,1) and a radius of √6 ≈ 2.45, against a half-diagonal of
		// 1.73.
		float radius = Mathf.Sqrt(sqrMagnitude + sqrMagnitude); // slightly over estimated
		
		Collider[] colliders = Physics.OverlapSphere(position, radius, layerMask);
		foreach(Collider collider in colliders) {
			if(collider.bounds.Intersects(bounds)) {
				return false;
			}
		}
		return true;
	} 
	

	public static bool CheckBounds2D(Vector2 position, Vector2 boundsSize, int layerMask) {
		Bounds bounds = new Bounds(position, boundsSize);
		
		float sqrMagnitude = bounds.extents.sqrMagnitude;
		float radius = Mathf.Sqrt(sqrMagnitude + sqrMagnitude); // slightly over estimated
		
		Collider2D[] colliders = Physics2D.OverlapCircleAll(position, radius, layerMask);
		foreach(Collider2D collider in colliders) {
			if(collider.bounds.Intersects(bounds)) {
				return false;
			}
		}
		return true;
	} 
	
}
