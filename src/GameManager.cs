using UnityEngine;

/// <summary>
/// Not a MonoBehaviour: the state shared by the menu and the levels lives for the whole run.
/// </summary>
public class GameManager
{
		private static GameManager instance;

		public int i_SceneNo;
		public bool isSprayDone;
		public bool isDialogVisible;
		public bool onceLaterPressed;
		public bool isPatch1;
		public bool isPatch2;
		public bool isPatch3;
		public bool b_IsDialogClicked;
		public string s_DialogObjectName = string.Empty;

		private GameManager ()
		{
		}

		public static GameManager Instance {
				get {
						if (instance == null) {
								instance = new GameManager ();
						}
						return instance;
				}
		}

		/// <summary>
		/// Every level calls this at its start, so it never begins with the last level's spray,
		/// success dialog, patches or dress-up dialog; onceLaterPressed is kept.
		/// </summary>
		public void loaddefaults ()
		{
				isSprayDone = false;
				isDialogVisible = false;
				isPatch1 = false;
				isPatch2 = false;
				isPatch3 = false;
				b_IsDialogClicked = false;
				s_DialogObjectName = string.Empty;
		}
}
