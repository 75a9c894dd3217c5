using UnityEngine;

[System.Serializable]
public struct AllStrategiesDirectingParams{

	[SerializeField] AnimationCurve _aniCurve;

	public AnimationCurve aniCurve {
		get {
			return _aniCurve;
		}
	}

	/// <summary>
	/// Always 1, so the curve's time axis runs from 0 to 1.
	/// </summary>
	public float endTime{
		get{
			//animation curve로 결정된다.
			//애니메이션 종류에 상관없이 표준에 맞춘다.
			return 1f;
		}
	}
}
