using UnityEngine;
using System;

/// <summary>
/// On each car body: the paint goes into the body renderer's material slot that the method names,
/// and the trim into the slot beside it.
/// </summary>
[Serializable]
public class UpdateCarPaint : MonoBehaviour {

	public virtual void updateCarPaintMaterialAtZeroPosition (Material paint, Material trim){
		setPaintAndTrim(0, 1, paint, trim);
	}

	public virtual void updateCarPaintMaterialAtOnePosition (Material paint, Material trim){
		setPaintAndTrim(1, 0, paint, trim);
	}

	public virtual void updateCarPaintMaterialAtThreePosition (Material paint, Material trim){
		setPaintAndTrim(3, 2, paint, trim);
	}

	public virtual void updateCarPaintMaterialAtFourPosition (Material paint, Material trim){
		setPaintAndTrim(4, 3, paint, trim);
	}

	public virtual void updateCarPaintMaterialAtFivePosition (Material paint, Material trim){
		setPaintAndTrim(5, 4, paint, trim);
	}

	/// <summary>
	/// The Formula1 body carries its paint in slot 2 and its trim in slot 0.
	/// </summary>
	public virtual void updateCarPaintMaterialForFormulaOne (Material paint, Material trim){
		setPaintAndTrim(2, 0, paint, trim);
	}

	void setPaintAndTrim (int paintSlot, int trimSlot, Material paint, Material trim){
		Renderer body = GetComponent<Renderer>();
		Material[] materials = body.materials;
		materials[paintSlot] = paint;
		materials[trimSlot] = trim;
		body.materials = materials;
	}
}
