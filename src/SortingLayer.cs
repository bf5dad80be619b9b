/*
 * Copies the inspector's sorting layer name and sorting order onto this object's
 * SkinnedMeshRenderer at Start, also in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SortingLayer :MonoBehaviour {

  private SkinnedMeshRenderer _renderer;

  public string sortingLayerName;
  public int sortingOrder;

	void Awake () {
    _renderer = this.gameObject.GetComponent<SkinnedMeshRenderer>();
  }

  void Start()
  {
    _renderer.sortingLayerName = sortingLayerName; //원하는 layer명을 넣어
    _renderer.sortingOrder = sortingOrder;
  }
	
}
