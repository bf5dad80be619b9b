/*
 * Clicking the attached button spawns the StretchedImage prefab from Resources on top of the
 * button's canvas and shows the button's own sprite on that prefab's button image.
 */
using UnityEngine;
using UnityEngine.UI;

public class GalleryIllustButtonHandler : MonoBehaviour
{
    #region fields & properties
    private GameObject stretchedImage;
    private Button button;
    #endregion

    #region Main Methods
    void Awake()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(ButtonClicked);
    }

    private void ButtonClicked()
    {
        var stretchedImageResource = Resources.Load("OZ/Prefabs/UI/GalleryUI/StretchedImage") as GameObject;

        // Each click creates a new instance, and the field keeps only the most recent one.
        this.stretchedImage = Instantiate(stretchedImageResource);

        // Parenting to the canvas root with worldPositionStays false keeps the prefab's local
        // layout, and SetAsLastSibling draws it above every other child of that canvas.
        this.stretchedImage.transform.SetParent(this.GetComponent<Image>().canvas.transform, false);
        this.stretchedImage.transform.SetAsLastSibling();
        this.stretchedImage.GetComponent<Button>().image.sprite = this.GetComponent<Button>().image.sprite;
        this.stretchedImage.SetActive(true);
    }

    #endregion

}
