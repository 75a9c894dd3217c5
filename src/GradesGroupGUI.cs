using UnityEngine;

/// <summary>
/// A grade shown as a row of grade marks: as many marks show as the grade.
/// </summary>
public class GradesGroupGUI : MonoBehaviour
{
	[SerializeField] private GameObject[] uiGrades = new GameObject[0];

	public void UpdateDisplay(int grade)
	{
		for (int i = 0; i < uiGrades.Length; ++i)
			uiGrades[i].SetActive(i < grade);
	}
}
