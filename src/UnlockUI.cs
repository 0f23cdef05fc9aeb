/*
 * Lists the enemies unlocked in a run on a grid, and the code assumes four cells per row. Show
 * first collects each row and the label and sprite children of its cells. It then fills one cell
 * per enemy and shows only as many rows as those enemies need.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnlockUI : MonoSingleton<UnlockUI> {

	public UILabel m_TitleLabel;
	public UIGrid m_ListUnlock;
	[HideInInspector]
	public List<UILabel> m_ListUILabel;
	[HideInInspector]
	public List<UISprite> m_ListSlicedSprite;
	[HideInInspector]
	public List<Transform> m_ListItem;
	[HideInInspector]
	public List<UISprite> m_ListUISprite;
	
	public void Show(List<string> unlockedEnemies) {
		gameObject.SetActive (true);
		GetListObject ();
		SetListObject (unlockedEnemies);
		m_TitleLabel.text = Locale.instance.getTextById ("TitlesUnlock");
	}

	public void GetListObject(){
		m_ListUILabel = new List<UILabel> ();
		m_ListSlicedSprite = new List<UISprite> ();
		m_ListUISprite = new List<UISprite> ();
		m_ListItem = new List<Transform> ();
		// Children two levels below each row are matched by the names "UILabel", "UISlicedSprite"
		// and "UISprite". The three lists stay aligned by index only if every cell has all three.
		foreach (Transform trans in m_ListUnlock.transform) {
			m_ListItem.Add(trans);
			foreach(Transform item in trans){
				foreach(Transform item1 in item){
					if(item1.name == "UILabel"){
						m_ListUILabel.Add(item1.GetComponent<UILabel>());
					}
					if(item1.name == "UISlicedSprite"){
						m_ListSlicedSprite.Add(item1.GetComponent<UISprite>());
					}
					if(item1.name == "UISprite"){
						m_ListUISprite.Add(item1.GetComponent<UISprite>());
					}
				}
			}
		}
	}

	public void SetListObject(List<string> unlockedEnemies){
		// Rows needed, rounded up: 5 enemies give ceil(1.25) = 2 rows.
		int numberLists = Mathf.CeilToInt (unlockedEnemies.Count / 4.0f);
		// Puts back the rows that an earlier Show stacked.
		m_ListUnlock.Reposition();
		for (int i = 0; i < numberLists; i++) {
			m_ListItem[i].gameObject.SetActive(true);
		}
		for (int i = numberLists; i < m_ListItem.Count; i++) {
			// Unused rows are hidden, as an earlier Show may have shown them, and stacked on the
			// previous row's position so the grid leaves no gap.
			m_ListItem[i].gameObject.SetActive(false);
			m_ListItem[i].localPosition = m_ListItem[i - 1].localPosition;
		}
		// Cell i lies in row i / 4 in the grid's child order. Every index must exist in the lists,
		// so there cannot be more enemies than cells.
		for (int i = 0; i < unlockedEnemies.Count; i++) {
			m_ListUILabel[i].text = Locale.instance.getTextById(unlockedEnemies[i]);
			m_ListUISprite[i].spriteName = "Dangers_" + unlockedEnemies[i] + "_01";
			m_ListUISprite[i].MakePixelPerfect();
			m_ListUISprite[i].transform.localScale = new Vector3(0.5f, 0.5f,1);
			m_ListSlicedSprite[i].spriteName= "EndGame_UnlockItem_01";
		}
	}
}
