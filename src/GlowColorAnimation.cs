/*
 * Ping-pongs the material's _GlowColorMult between colorA and colorB, with speed setting the rate.
 */
using UnityEngine;

public class GlowColorAnimation : MonoBehaviour {
  public Color colorA;
  public Color colorB;
  public float speed;
  public Material glowMaterial;

  void Update() {
    float t = Mathf.PingPong(Time.time * speed, 1.0f);
    Color color = Color.Lerp(colorA, colorB, t);
    glowMaterial.SetColor("_GlowColorMult", color);
  }
}
