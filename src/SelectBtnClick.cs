/*
 * Drives the look of one selectable entry. Setting SelectType to a new value calls ShowUI, which
 * hides both decoration sets and the progress bar, shows the plane in the unlocked colour, and
 * then turns on the pair for the new state. Only Locked also shows progress and tints the plane
 * with the locked colour. The plane picture comes either from a render texture or from a sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectBtnClick : MonoBehaviour {
    [SerializeField]
    Color locked;
    [SerializeField]
    Color unLocked;
    [SerializeField] private GameObject SelectedDi_1;
    [SerializeField] private GameObject UnSelectDi_1;
    [SerializeField] private GameObject LockedDi_1;

    [SerializeField] private GameObject SelectedDi_2;
    [SerializeField] private GameObject UnSelectDi_2;
    [SerializeField] private GameObject LockedDi_2;

    [SerializeField] private GameObject Plane_1;

    [SerializeField] public Image progress;

    SelectType selectType;

    public SelectType SelectType
    {
        get
        {
            return selectType;
        }

        set
        {
            // Assigning the state already held, including the enum default before any set, does
            // nothing, so the UI keeps its authored look until a different state arrives.
            if (selectType != value)
            {
                selectType = value;
                ShowUI(selectType);
            }
        }
    }

    /// <summary>
    /// This overload needs a RawImage on Plane_1 and the sprite overload needs an Image; each
    /// throws when its component is missing.
    /// </summary>
    public void SetPlaneImg(RenderTexture rt)
    {
        Plane_1.GetComponent<RawImage>().texture = rt;
    }

    public void SetPlaneImg(Sprite sp)
    {
        Plane_1.GetComponent<Image>().sprite = sp;
    }

    void ShowUI(SelectType type)
    {
        SelectedDi_1.gameObject.SetActive(false);
        UnSelectDi_1.gameObject.SetActive(false);
        LockedDi_1.gameObject.SetActive(false);

        SelectedDi_2.gameObject.SetActive(false);
        UnSelectDi_2.gameObject.SetActive(false);
        LockedDi_2.gameObject.SetActive(false);

        progress.gameObject.SetActive(false);

        Plane_1.gameObject.SetActive(true);
        // Image and RawImage both derive from MaskableGraphic, so this tint works whichever setter
        // supplied the picture.
        Plane_1.GetComponent<MaskableGraphic>().color = unLocked;
        switch (type)
        {
            case SelectType.Locked:
                LockedDi_2.gameObject.SetActive(true);
                LockedDi_1.gameObject.SetActive(true);
                progress.gameObject.SetActive(true);
                Plane_1.GetComponent<MaskableGraphic>().color = locked;
                break;
            case SelectType.Selected:
                SelectedDi_2.gameObject.SetActive(true);
                SelectedDi_1.gameObject.SetActive(true);
                break;
            case SelectType.UnSelect:
                UnSelectDi_2.gameObject.SetActive(true);
                UnSelectDi_1.gameObject.SetActive(true);
                break;
        }
    }
}
