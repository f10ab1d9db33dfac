using System.Collections;
using UnityEngine;

/// <summary>
/// A carousel of shop or world items that shows one at a time. Each item's name is its
/// PlayerPrefs key, and costs holds its price at the same index. The arrow buttons call Next and
/// Previous.
/// </summary>
public class SliderScript : MonoBehaviour
{
    public GameObject[] items;
    public int[] costs;

    private int current;

    void Start()
    {
        Show();
    }

    public int GetLength()
    {
        return items.Length;
    }

    public string GetName()
    {
        return items[current].name;
    }

    public int GetCost()
    {
        return costs[current];
    }

    public void Next()
    {
        current = (current + 1) % items.Length;
        Show();
    }

    public void Previous()
    {
        current = (current + items.Length - 1) % items.Length;
        Show();
    }

    /// <summary>
    /// The bought item swells for a moment.
    /// </summary>
    public IEnumerator Purchased()
    {
        return items[current].GetComponent<AnimEffects>().ScaleNow(0.2f, 0.3f, 0, false);
    }

    private void Show()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetActive(i == current);
        }
    }
}
