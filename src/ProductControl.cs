/*
 * Controls one cart row. Plus, minus and delete buttons, found by child index, change a quantity
 * kept between 1 and Max, mirror it into the Text at child 4, and message the shopManager object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ProductControl : MonoBehaviour
{

		Button plus;
		Button less;
		Button delete;
		Image img;
		public int cantidad = 1;
		public int Max = 10;
		public string ID;

		private void Awake ()
		{
				plus = gameObject.transform.GetChild (2).gameObject.GetComponent<Button> ();
				less = gameObject.transform.GetChild (3).gameObject.GetComponent<Button> ();
				delete = gameObject.transform.GetChild (7).gameObject.GetComponent<Button> ();

				plus.onClick.AddListener (() => {
						functionPlus ();
				});
				less.onClick.AddListener (() => {
						functionLess ();
				});
				delete.onClick.AddListener (() => {
						functionDelete ();
				});
		}

		void Start ()
		{
				// int.Parse throws if child 4 text is not a whole number, for example when empty.
				cantidad = int.Parse (gameObject.transform.GetChild (4).gameObject.GetComponent<Text> ().text);
		}

		void Update ()
		{
		}

		public void newID (string id)
		{
				ID = id;
		}

		void functionLess ()
		{
				cantidad--;
				if (cantidad < 1) {
						cantidad = 1;
				}
				gameObject.transform.GetChild (4).gameObject.GetComponent<Text> ().text = cantidad.ToString ();
				GameObject.Find ("shopManager").SendMessage ("newCantidad");
		}

		void functionPlus ()
		{
				cantidad++;
				// At Max (10 by default), plus leaves the quantity at 10.
				if (cantidad > Max) {
						cantidad = Max;
				}
				gameObject.transform.GetChild (4).gameObject.GetComponent<Text> ().text = cantidad.ToString ();
				GameObject.Find ("shopManager").SendMessage ("newCantidad");
		}

		void functionDelete ()
		{
				Destroy (gameObject);
				// Destroy takes effect at the end of the frame, so the sibling index read here is
				// still this row's, telling shopManager which item to drop.
				GameObject.Find ("shopManager").SendMessage ("deleteItem", transform.GetSiblingIndex ());

		}

}
