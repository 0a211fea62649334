/*
 * Subclasses StandaloneInputModule so that the protected GetLastPointerEventData can be called
 * from outside, returning stored pointer data for an id.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Assertions;
using UnityEngine.Serialization;

public class StandaloneInputModuleCustom : StandaloneInputModule {
	public PointerEventData GetLastPointerEventDataPublic(int id){
		return GetLastPointerEventData(id);
	}
}
