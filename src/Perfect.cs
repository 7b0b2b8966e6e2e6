/*
 * Shows a random message from str each time it is enabled and hides itself after two seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class Perfect : MonoBehaviour
{
    public string[] str;

    void OnEnable()
    {
        // Integer Range excludes str.Length, so the index stays valid.
        GetComponent<Text>().text = str[UnityEngine.Random.Range(0, str.Length)];

        StartCoroutine(PerfectAction());
    }

    IEnumerator PerfectAction()
    {
        yield return new WaitForSeconds(2);
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
    }



}
