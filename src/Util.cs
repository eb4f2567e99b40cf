using UnityEngine;

public class Util {
	/// <summary>
	/// The first descendant of root with that name, active or not, or null when there is none.
	/// </summary>
	public static Transform GetTransform(Transform root, string name){
		foreach (Transform child in root){
			if (child.name.Equals(name)){
				return child;
			}
			Transform found = GetTransform(child, name);
			if (found != null){
				return found;
			}
		}
		return null;
	}
}
