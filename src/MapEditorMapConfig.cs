/*
 * Holds one editor map's settings and contents. Every array and list field starts empty rather
 * than null, so a new instance can be iterated before any data is loaded.
 */
using System.Collections.Generic;

public class MapEditorMapConfig
{
	public int													mapID;
	public int 													battleType = 2;
	public int													mapWidth = 65536;
	public int													mapGrid = 256;
	public int[][]												mMask = new int[0][];
	public int[][][]											mapEvents = new int[0][][];
	public MapEventConfig[]										eventConfigs = new MapEventConfig[0];
	public List<MapCubeResConfig>								cubeRes = new List<MapCubeResConfig>();
	public List<MapEditorCubeConfig>							cubes = new List<MapEditorCubeConfig>();
	public List<MapEditorDropConfig>							drops = new List<MapEditorDropConfig>();
}
