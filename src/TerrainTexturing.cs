/*
 * Paints the active terrain's splat map from a list of texture descriptions. GenerateTexture
 * registers one splat prototype per entry. For each alphamap texel, it then turns terrain height
 * or slope into a layer weight through that entry's curve, with each later layer fading the
 * earlier ones. Finally it sets per-layer colours and bump textures as global shader properties
 * and writes the weights to the terrain.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Describes one terrain layer. index 0 weights it by height through heightCurve, 1 by slope
/// through angleCurve, and any other value leaves its weight at zero.
/// </summary>
public class TTexture
{
    public Texture2D texture{get;set;}
    public Color color{get;set;}
    public bool enableGrass{get;set;}
    public Texture2D bumpmap{get;set;}
    public bool useBump{get;set;}
    public Vector2 tilesize{get;set;}
    public int index{get;set;}
    public AnimationCurve heightCurve{get;set;}
    public AnimationCurve angleCurve{get;set;}
}

public class TerrainTexturing
{
    public static void GenerateTexture(List<TTexture> textures)
    {
        Terrain t = Terrain.activeTerrain;
        TerrainData terrainData = t.terrainData;

        // Assigning these prototypes sets alphamapLayers to textures.Count, so the layer loops
        // below stay within the list.
        SplatPrototype[] sp = new SplatPrototype[textures.Count];
        for(int i = 0; i < textures.Count; i++)
        {
            sp[i] = new SplatPrototype(){texture=textures[i].texture,tileSize=textures[i].tilesize};
        }
        terrainData.splatPrototypes = sp;

        float[,,] splatdataz = new float[terrainData.alphamapWidth, terrainData.alphamapHeight, terrainData.alphamapLayers];

        float th = terrainData.size.y;
        for (float y=0; y < terrainData.alphamapHeight; y++)
        {
            for (float x=0; x < terrainData.alphamapWidth; x++)
            {
                // The heightmap may have another resolution than the alphamap, so the height is read
                // at the sample under this texel, and the slope below at its place from 0 to 1.
                var height = terrainData.GetHeight((int)(y * terrainData.heightmapWidth / terrainData.alphamapHeight), (int)(x * terrainData.heightmapHeight / terrainData.alphamapWidth));
                 // Dividing by size.y gives 0 at the base and 1 at full terrain height.
                 var normalisedHeight  = height/th;
                var xx = y / terrainData.alphamapHeight;
                var yy = x / terrainData.alphamapWidth;
                var steepness = terrainData.GetSteepness(xx,yy);
                // Steepness is in degrees, so dividing by 90 maps flat ground to 0 and a vertical
                // face to 1.
                var steep = steepness/90;

                for(int i = 0; i < terrainData.alphamapLayers; i++)
                {
                    switch(textures[i].index)
                    {
                        case 0:

                        if(i != 0)
                        {
                            splatdataz[(int)x, (int)y, i] = textures[i].heightCurve.Evaluate(normalisedHeight);
                            for(int j = 0; j < i; j++)
                            {
                                // (w - 1) / -1 equals 1 - w, so each earlier layer keeps only the
                                // share this layer leaves. For example, layer 0 at 0.8 and this
                                // weight at 0.25 leave layer 0 at 0.6.
                                splatdataz[(int)x, (int)y, j] *= (splatdataz[(int)x, (int)y, i] - 1)/-1;
                            }
                        }
                        else
                        {
                            splatdataz[(int)x, (int)y, i] = textures[i].heightCurve.Evaluate(normalisedHeight);
                        }
                        
                        break;
                        case 1:
                        
                        splatdataz[(int)x, (int)y, i] = textures[i].angleCurve.Evaluate(steep);
                        for(int j = 0; j < i; j++)
                        {
                            splatdataz[(int)x, (int)y, j] *= (splatdataz[(int)x, (int)y, i] - 1)/-1;
                        }

                        break;
                        default:
                        break;
                    }

                    // Curves can return more than 1, so the weight is capped at 1; values below 0
                    // are not raised.
                    if(splatdataz[(int)x, (int)y, i] > 1)
                    {
                        splatdataz[(int)x, (int)y, i] = 1;
                    }

                }         
            }
        }

        for(int i = 0; i < terrainData.alphamapLayers; i++)
        {
            Shader.SetGlobalColor("_Color" + i, textures[i].color);
            if(textures[i].useBump == true)
            {
                if(textures[i].bumpmap != null)
                {
                    Shader.SetGlobalTexture("_Bump" + i, textures[i].bumpmap);
                }
                else
                {
                    // Without a bump map, a new texture the size of the alphamap fills the _Bump
                    // slot.
                    var bumptex = new Texture2D(terrainData.alphamapWidth, terrainData.alphamapHeight);
                    Shader.SetGlobalTexture("_Bump" + i, bumptex);
                }
            }
            else
            {
                var bumptex = new Texture2D(terrainData.alphamapWidth, terrainData.alphamapHeight);
                Shader.SetGlobalTexture("_Bump" + i, bumptex);
            }

        }
        // Writes the whole weight array from texel (0, 0), replacing every alphamap layer.
        terrainData.SetAlphamaps(0, 0, splatdataz);
    }
}
