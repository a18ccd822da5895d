using UnityEngine;

public class Rotation : MonoBehaviour
{
    public Transform pivot; // Точка, вокруг которой объект будет вращаться

    /// <summary>
    /// A positive angle turns counterclockwise. One full circle takes about 2.9 seconds.
    /// </summary>
    void Update()
    {
        // Вращаем объект вокруг этой точки со скоростью 125 градусов в секунду
        transform.RotateAround(pivot.position, Vector3.forward, Time.deltaTime * 125);
    }
}
