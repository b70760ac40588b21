// Stand-in for Unity Standard Assets' ImageEffectBase: an image effect's material (nothing is drawn here).
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	Material m_Material;

	protected Material material {
		get {
			if (m_Material == null)
				m_Material = new Material ();
			return m_Material;
		}
	}
}
