/*
 * Inspector-edited settings whose item lists AppBase.Init hands to the bank, video, Facebook,
 * notification and ad controllers.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.Events;

[System.Serializable]
public class SettingsBase : MonoBehaviour
{
	/// <summary>
	/// When set, the profile's stored data is cleared before it is loaded at start.
	/// </summary>
	public bool clearData;
	/// <summary>
	/// Defaults copied into the save data by the profile's Setup, before stored data is loaded.
	/// </summary>
	public bool music;
	public bool sound;

	public string appURL;

	public string externalDataURL;

	public string moreGamesUrl;

	public List<VideoReward> VideoRewards;

	public List<FacebookReward> FacebookRewards;

	public List<BankItem> BankItems;

	public List<Notification> NotificationsItems;

	public List<AdmobBanner> AdmobBanners;

	/// <summary>
	/// Copies each item's id enum into its name whenever the inspector values change, then calls
	/// the Validate hook.
	/// </summary>
	private void OnValidate()
	{
		
		for (int i = 0; i < VideoRewards.Count; i++)
		{
			VideoReward item = VideoRewards[i];
			
			item.name = item.id.ToString();
			
		}
	
		for (int i = 0; i < FacebookRewards.Count; i++)
		{
			FacebookReward item = FacebookRewards[i];

			item.name = item.id.ToString();

		}
		
		for (int i = 0; i < BankItems.Count; i++)
		{
			BankItem item = BankItems[i];
			
			item.name = item.id.ToString();
			
		}
	
		
		for (int i = 0; i < NotificationsItems.Count; i++)
		{
			Notification item = NotificationsItems[i];
			
			item.name = item.id.ToString();
			
		}
		
		
		for (int i = 0; i < AdmobBanners.Count; i++)
		{
			AdmobBanner item = AdmobBanners[i];
			
			item.name = item.id.ToString();
			
		}
		
		//validate
		Validate();

	}

	public virtual void Validate(){}

}
