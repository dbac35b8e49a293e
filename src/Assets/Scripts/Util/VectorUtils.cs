/*
 * Casts each component to int, truncating toward zero: (1.7, -1.7, 2) becomes (1, -1, 2).
 */
using UnityEngine;

public static class VectorUtils {
    public static Vector3Int ClampVector(Vector3 vector) {
        return new Vector3Int((int)vector.x, (int)vector.y, (int)vector.z);
    }
}
