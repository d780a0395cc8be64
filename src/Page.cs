/*
 * Tile textures for one page: rows A to D, columns 1 to 4.
 */
using UnityEngine;

public class Page : MonoBehaviour
{
    public Texture texA1, texA2, texA3, texA4;
    public Texture texB1, texB2, texB3, texB4;
    public Texture texC1, texC2, texC3, texC4;
    public Texture texD1, texD2, texD3, texD4;
}
