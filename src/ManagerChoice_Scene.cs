/*
 * The scene-wide instance that builds off-screen previews of planes. For each plane id it clones a
 * template object and copies in the mesh and material of that plane's model from the table. It
 * places a camera at a fixed offset from the clone, renders into the clone's own 1080×1080
 * texture, and keeps both clone and camera in dictionaries keyed by id. Cameras start disabled,
 * and SetCameraRender switches every stored camera on or off together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ManagerChoice_Scene : MonoBehaviour {
    static ManagerChoice_Scene instance;

    [SerializeField] private Transform planeGroup;
    [SerializeField] private Transform cameraGroup;
    [SerializeField] private GameObject cameraTemplate;
    [SerializeField] private GameObject objTemplate;

    [SerializeField] private Vector3 cameraOffset;
    [SerializeField] private Vector3 distance;

    public Dictionary<int, Transform> planesDict = new Dictionary<int, Transform>();
    public Dictionary<int, Transform> bulletsDict = new Dictionary<int, Transform>();

    public Dictionary<int, Camera> planecamerasDict = new Dictionary<int, Camera>();
    public Dictionary<int, Camera> bulletcamerasDict = new Dictionary<int, Camera>();

    public static ManagerChoice_Scene Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        // Instance is null until this object's Awake runs. If several copies exist, it points at
        // whichever woke last.
        instance = this;
    }

    public void CreatPlayerRawTexture(int id)
    {
        RenderTexture renderTexture = new RenderTexture(1080, 1080, 0,RenderTextureFormat.ARGB32);

        // Clones are spaced along distance by the number of previews already made. The third
        // preview, for example, sits at 2 × distance from this object.
        var clone =
            Instantiate(objTemplate,transform.position + (planesDict.Count + bulletsDict.Count) * distance, Quaternion.identity, planeGroup);

        var p = (PlaneTable)TableManager.Instance.GetTableItem(Tables.Plane, id);
        var model = p.model;
        clone.GetComponent<MeshFilter>().sharedMesh = model.GetComponentInChildren<MeshFilter>().sharedMesh;
        clone.GetComponent<MeshRenderer>().sharedMaterial = model.GetComponentInChildren<MeshRenderer>().sharedMaterial;

        clone.SetActive(true);

        GameObject camera = Instantiate(cameraTemplate, cameraGroup);
        camera.transform.position = clone.transform.position + cameraOffset;
        camera.GetComponent<Camera>().targetTexture = renderTexture;

        // Dictionary.Add throws for an id that already has a preview, and by that point the clone
        // and camera have already been made.
        planesDict.Add(id,clone.transform);
        planecamerasDict.Add(id, camera.GetComponent<Camera>());

        camera.SetActive(true);
        // The camera object stays active but its component is disabled, so it renders nothing
        // until SetCameraRender(true).
        camera.GetComponent<Camera>().enabled = false;
    }

    public void CreatBulletRawTexture(int id)
    {

    }

    public void ResetAllTransform()
    {
        foreach (var item in planesDict.Values)
        {
            // Puts every preview back to the same pose of −135° about the y axis.
            item.eulerAngles = Vector3.up * -135;
        }
        foreach (var item in bulletsDict.Values)
        {
            item.eulerAngles = Vector3.up * -135;
        }
    }

    public void SetCameraRender(bool isopen)
    {
        foreach(var item in planecamerasDict.Values)
        {
            item.enabled = isopen;
        }
        foreach (var item in bulletcamerasDict.Values)
        {
            item.enabled = isopen;
        }
    }

}
