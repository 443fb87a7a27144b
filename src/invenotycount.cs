/*
 * Shows InventoryBackpack's fill as current / max each frame, in white while below max and in red
 * once full.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
public class invenotycount : MonoBehaviour {
    private Text text;
    private bool cantloot;
    private float t;
    private float cupT;
    public float CoafSize = 1.000005f;


    #region Start

    private void Start()
    {
        text = GetComponent<Text>();
    }

    #endregion

    private void Update()
    {
        UpdateCount();
    }
    public void UpdateCount()
    {
        // Any CurrentSize equal to or above maxSize counts as full; for example, 20 / 20 turns the
        // text red.
        if (InventoryBackpack.Instance.CurrentSize < InventoryBackpack.Instance.maxSize)
        {
            text.color = Color.white;
        }
        else
        {
            text.color = Color.red;
            cantloot = true;
            t = 4;
            cupT = t / 2;
        }

        text.text = string.Format("{0} / {1}", InventoryBackpack.Instance.CurrentSize, InventoryBackpack.Instance.maxSize);
    }
}
