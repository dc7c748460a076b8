using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public int selectedCharacter;
	public GameObject playPanel;
	public GameObject character1;
	public GameObject character2;
	public GameObject character3;
	public GameObject character4;
	public GameObject guiButtons;
	public GameObject sparkles;
	
	private static GameManager instance;

	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	public static GameManager Instance
	{
		get{
			return instance;
		}
	}
	
	// Shows again the treatment-tool buttons that a tool in use hides.
	public void activeGuiButtons()
	{
		guiButtons.SetActive(true);
	}
	
	// Marks a finished treatment.
	public void showSparkles()
	{
		sparkles.SetActive(true);
	}
}
