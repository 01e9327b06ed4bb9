using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class CoinsLabel : MonoBehaviour
{
    private UILabel label;

    private void Start()
    {
        label = GetComponent<UILabel>();
    }

    private void Update()
    {
        // Pattern groups digits per current culture, e.g. 1234567 shows 1,234,567 and 0 shows 0.
        label.text = string.Format("{0:###,##0}", UserPrefs.totalCoins);
    }

}
