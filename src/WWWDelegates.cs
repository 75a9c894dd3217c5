/*
 * Callbacks for failure statistics text, a posted request with its response, and a downloaded
 * texture by name.
 */
using UnityEngine;

public delegate void WWWOnFailStatistics(string statistics);
public delegate void WWWOnPacket(string postString, string responseString);
public delegate void WWWOnTexture(string imageName, Texture2D downloadTexture);
