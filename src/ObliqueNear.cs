using System;
using UnityEngine;

[System.Serializable]
public class ObliqueNear : MonoBehaviour
{
  public Transform plane;
  
  /// <summary>
  /// The third row is replaced so that clipPlane, given in camera space, becomes the near plane.
  /// </summary>
  public virtual Matrix4x4 CalculateObliqueMatrix(Matrix4x4 projection, Vector4 clipPlane)
  {
    // q is the frustum corner opposite the plane, taken back into camera space.
    var q = projection.inverse * new Vector4(
      Mathf.Sign(clipPlane.x),
      Mathf.Sign(clipPlane.y),
      1.0F,
      1.0F
    );
    // The scaling puts the far plane through q, which keeps the depth range as small as possible.
    var c = clipPlane * (2.0F / (Vector4.Dot (clipPlane, q)));
    // third row = clip plane - fourth row
    projection[2] = c.x - projection[3];
    projection[6] = c.y - projection[7];
    projection[10] = c.z - projection[11];
    projection[14] = c.w - projection[15];
    return projection;
  }
  
  public virtual void OnPreCull()
  {
    Matrix4x4 projection = GetComponent<Camera>().projectionMatrix;
    Matrix4x4 world2camera = GetComponent<Camera>().worldToCameraMatrix;
    // Position of near plane in camera space
    Vector3 pos = world2camera.MultiplyPoint(plane.position);
    // Normal of near plane in camera space
    Vector3 normal = world2camera.MultiplyVector(-Vector3.up); // Flipped Y
    normal.Normalize(); //Keep Normalized
    Vector4 clipPlane = normal;
    // w makes pos lie on the plane: dot(normal, pos) + w = 0.
    clipPlane.w = -Vector3.Dot(normal, pos);
    GetComponent<Camera>().projectionMatrix = CalculateObliqueMatrix(projection, clipPlane);
  }
}
