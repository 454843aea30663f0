/*
 * Declares SaveData, adding no members of its own to SaveDataBase.
 */
using System;

[Serializable]
public class SaveData : SaveDataBase
{

}
