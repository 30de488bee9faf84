using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Holds serialized references to the close mask, the item template and the content root; no
/// runtime behaviour is defined here.
/// </summary>
public class UIDropDownList : MonoBehaviour {
    /// <summary>
    /// 关闭
    /// </summary>
    [SerializeField]
    private Button mCloseMask;
    /// <summary>
    /// 列表项模板
    /// </summary>
    [SerializeField]
    private GameObject mButtonTemplate;
    /// <summary>
    /// List View的根节点的trans
    /// </summary>
    [SerializeField]
    private Transform mButtonContent;

	void Start () {
		
	}
	
	void Update () {
		
	}
}
