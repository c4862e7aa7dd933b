/*
 * Simple tip panel whose single button closes it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

class UI_Tip : UI_Base
{
    [SerializeField]
    private Button exitButton;

    void  Awake()
    {
        exitButton.onClick.AddListener(Close);
    }
}
