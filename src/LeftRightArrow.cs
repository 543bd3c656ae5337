using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LeftRightArrow : MonoBehaviour {

    public GameObject left, right;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter(Collider col1)
    {
        // Showing one arrow hides the other, so at most one hint shows at a time.
        if(col1.gameObject.tag=="left")
        {
            right.SetActive(false);
            left.SetActive(true);
            StopAllCoroutines();
            StartCoroutine(leftright());
        }
		if(col1.gameObject.tag=="right")
        {
            left.SetActive(false);
            right.SetActive(true);
            StopAllCoroutines();
            StartCoroutine(leftright());
        }

    }
    /// <summary>
    /// Hides both arrows 3 s after the last crossing: each crossing stops the earlier timer.
    /// </summary>
    public IEnumerator leftright()
    {
        yield return new WaitForSeconds(3);
        left.SetActive(false);
        right.SetActive(false);
    }
}
