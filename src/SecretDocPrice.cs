/*
 * Writes the secret document coin price into a label once at start.
 */
using UnityEngine;

public class SecretDocPrice : MonoBehaviour {

	public UILabel price;
	void Start () {
		price.text = "" + Common.secretDocumentCoinPrice;
	}
}
