/*
 * Animates a texture grid by moving the main texture's offset to one cell at a time, at _fps cells
 * per second since level load, looping.
 */
using UnityEngine;

public class SpriteSheet : MonoBehaviour {

	private Vector2 _size;
	
	public int _uvTieX = 1;
	public int _uvTieY = 1;
	public int _fps = 10;
	private Renderer  _myRenderer;
	int _lastIndex = -1;

	// Use this for initialization
	void Start () {
		_size = new Vector2 (1 / (float)_uvTieX, 1 / (float)_uvTieY);
		_myRenderer = GetComponent<Renderer> ();
		if ( _myRenderer == null) {
			enabled = false;
			return;
		}
	}
	
	// Update is called once per frame
	void Update () {
		int index = (int)(Time.timeSinceLevelLoad * _fps) % (_uvTieX * _uvTieY);
		if (index != _lastIndex) {
			int _uIndex = index % _uvTieX;
			int _vIndex = index / _uvTieX;
			// Rows count from the top. In a 4 by 2 grid, index 5 gives cell (1,1) and offset
			// (0.25, 0).
			Vector2 offset = new Vector2 (_uIndex * _size.x, 1.0f - _size.y - _vIndex * _size.y);			
			_myRenderer.material.SetTextureOffset ("_MainTex", offset);
			_myRenderer.material.SetTextureScale ("_MainTex", _size);


			
			_lastIndex = index;
		}

	}
	
}
