/*
 * Scrolls this mesh's texture vertically by shifting every UV each frame while isScrolling is
 * true. The pause handlers stop and restart the scrolling.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class ScrollingBackground : MonoBehaviour {
    public bool isScrolling;
    public float scrollSpeed;

    private Mesh mesh;
	// Use this for initialization
	void Start () {
        mesh = GetComponent<MeshFilter>().mesh;
	}
	
	// Update is called once per frame
	void Update () {
        if (isScrolling) {
            SwapUVs();
        }
	}

    void OnGamePause() {
        isScrolling = false;
    }

    void OnGameUnpause() {
        isScrolling = true;
    }

    private void SwapUVs() {
        Vector2[] uvs = mesh.uv;
        for(int i = 0; i < uvs.Length; i++)
        {
            uvs[i] += new Vector2(0, scrollSpeed * Time.deltaTime);
        }

        // mesh.uv returns a copy, so the shifted array must be assigned back. At scrollSpeed 0.1
        // the offset grows by 0.1 per second, whatever the frame rate.
        mesh.uv = uvs;
 
    }
}
