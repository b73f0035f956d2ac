/*
 * Gives a mesh button hover feedback by scaling it and swapping its material, and a click opens
 * openUrl in a new browser tab when that field is set. ChangeToClicked enlarges the button and
 * locks its scale. Update releases the lock after 0.2 seconds and restores the default size and
 * material. Hide and Show toggle the object and the visible flag that the hover handling checks.
 */
using UnityEngine;

public class MaterialButton : MonoBehaviour
{
    private Vector3 defaultScale;
    /// <summary>
    /// Multiplier last applied to defaultScale; 1 means default size with the default material.
    /// </summary>
    private float currentScale;

    //internal state variables
    public bool pressed;
    /// <summary>
    /// While true, the hover handlers do nothing, so the click size stays on screen.
    /// </summary>
    private bool scaleLocked;
    public bool visible = true;
    private float scaleLockTimeout;

    //assignable variables in the Inspector
    public float onHoverScale = 1.2f;
    public float onClickScale = 1.2f;
    public int playSoundOnPress;
    public string openUrl;

    public Transform buttonTransform;
    public Material materialOnHover;
    private Material materialDefault;

    // Use this for initialization
    public void Start()
    {
        defaultScale = buttonTransform.localScale;
        // The default material is captured before any hover swaps it.
        materialDefault = buttonTransform.renderer.material;
        currentScale = 1;
    }

    // Update is called once per frame
    public void Update()
    {
        if (!visible) return;

        if (scaleLocked)
        {
            scaleLockTimeout -= Time.deltaTime;
            if (scaleLockTimeout < 0)
            {
                scaleLocked = false;
                ResetScale();
            }
        }
    }

    void OnMouseEnter()
    {
        if (!visible || scaleLocked) return;


        // Both enter and over apply the hover look, so a cursor still inside when the lock ends
        // gets it back on the next over event.
        if (currentScale != onHoverScale)
        {
            ChangeScale(onHoverScale);
            buttonTransform.renderer.material = materialOnHover;
        }

    }

    void OnMouseOver()
    {
        if (!visible || scaleLocked) return;


        if (currentScale != onHoverScale)
        {
            ChangeScale(onHoverScale);
            buttonTransform.renderer.material = materialOnHover;
        }
    }

    void OnMouseExit()
    {
        // This is not blocked by the lock, so leaving the button ends the click size early.
        ResetScale();
    }

    void OnMouseDown()
    {
        OnClick();
    }

    private void OnClick()
    {
        // Set on every click and not cleared in this class.
        pressed = true;
        if (!string.IsNullOrEmpty(openUrl))
        {
            // Backslashes are escaped before quotes, because the other order would double the
            // backslash added in front of each quote. Example: it's becomes it\'s.
            string escapedUrl = openUrl.Replace("\\", "\\\\").Replace("'", "\\'");
            // ExternalEval runs the string as JavaScript in the hosting web page.
            Application.ExternalEval("window.open('" + escapedUrl + "', '_blank').focus()");
        }
    }

    public void ChangeToClicked()
    {
        // With both defaults at 1.2, a hovered button is already at click scale, so no lock or
        // timer starts.
        if (currentScale != onClickScale)
        {
            ChangeScale(onClickScale);
            scaleLocked = true;
            scaleLockTimeout = 0.2f;
        }
    }

    public void ResetScale()
    {
        // Returns early when hidden, so a hidden button keeps whatever scale it had.
        if (!visible || currentScale == 1) return;
        ChangeScale(1);
        buttonTransform.renderer.material = materialDefault;
    }

    private void ChangeScale(float scale)
    {
        currentScale = scale;
        buttonTransform.localScale = scale * defaultScale;
    }

    public void Show()
    {
        this.transform.gameObject.SetActive(true);
        this.gameObject.SetActive(true);
        visible = true;
    }

    public void Hide()
    {
        this.transform.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
        visible = false;
    }
}
