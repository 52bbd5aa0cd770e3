/// <summary>
/// Unity layer numbers (MakeLayer shifts 1 by them): the user layers from 8; 11 is the shadow
/// layer BipedLinker sets, and AIPlayer tests layer 13, the visible collision, directly.
/// </summary>
public enum GAMEOBJECT_LAYER
{
	eGOL_PLAYER = 8,
	eGOL_FLOOR = 9,
	eGOL_VIS_COLLISION_GROUND = 10,
	eGOL_INV_COLLISION = 12,
	eGOL_VIS_COLLISION = 13
}
