/*
 * Declares Profile, adding no members of its own to ProfileBase.
 */
using System;

[Serializable]
public class Profile : ProfileBase
{

}
