/*
 * Listens to Android billing events and turns successful purchases into unlocked content. OnEnable
 * and OnDisable add and remove the same eight handlers, so events arrive only while the component
 * is enabled. Most handlers only log. A success passes the product identifier to UnlockObjects,
 * which sets the matching ownership flags in GameIDs, hides the lock objects of owned items, and
 * shows a confirmation dialog.
 */
using UnityEngine;

public class StoreListner : MonoBehaviour {
	public GameObject gloamingLock;
	public GameObject sabaLock;
	public GameObject broomLock;
	public GameObject spongeLock;

	/// <summary>
	/// Acts only on owned items; unowned locks stay as they are, and repeated calls give the same
	/// result. Broom and sponge also re-enable the collider on the lock's parent, so that item can
	/// be clicked again.
	/// </summary>
	private void DisableLocks()
	{
		if(GameIDs.Instance.Gloaming)
		{
			gloamingLock.SetActive(false);
		}
		
		if(GameIDs.Instance.Saba)
		{
			sabaLock.SetActive(false);
		}
		
		if(GameIDs.Instance.Broom)
		{
			broomLock.SetActive(false);
			broomLock.transform.parent.GetComponent<BoxCollider>().enabled = true;
		}
		
		if(GameIDs.Instance.Sponge)
		{
			spongeLock.SetActive(false);
			spongeLock.transform.parent.GetComponent<BoxCollider>().enabled = true;
		}
	}

	/// <summary>
	/// The identifier must exactly equal one of six known products; anything else is only logged.
	/// The bundle product sets all six flags. The ads-free product skips DisableLocks because it
	/// has no lock object.
	/// </summary>
	private void UnlockObjects(string transaction)
	{
	
		Debug.Log("Product Identifier = ******* " + transaction);
		
		if (transaction.Equals("com.iconic.pet.vet.pony.doctor.all"))
		{
			GameIDs.Instance.All = true;
			GameIDs.Instance.Adsfree = true;
			GameIDs.Instance.Gloaming = true;
			GameIDs.Instance.Saba = true;
			GameIDs.Instance.Broom = true;
			GameIDs.Instance.Sponge = true;
			
			DisableLocks();

			DialogScript.Instance.AlertView("Everything Purchase Successfull");						
		}
		else if (transaction.Equals("com.iconic.pet.vet.pony.doctor.adsfree"))
		{
			GameIDs.Instance.Adsfree = true;
			DialogScript.Instance.AlertView(" Adsfree Game Successfull");
		}

		else if (transaction.Equals("com.iconic.pet.vet.pony.doctor.gloaming"))
		{
			GameIDs.Instance.Gloaming = true;
			DisableLocks();
			DialogScript.Instance.AlertView("Gloaming Purchase Successfull");		

		}
		else if (transaction.Equals("com.iconic.pet.vet.pony.doctor.saba"))
		{
			GameIDs.Instance.Saba = true;
			DisableLocks();
			DialogScript.Instance.AlertView("Saba Purchase Successfull");		
		}

		else if (transaction.Equals("com.iconic.pet.vet.pony.doctor.broom"))
		{
			GameIDs.Instance.Broom = true;
			DisableLocks();
			DialogScript.Instance.AlertView("Broom Purchase Successfull");
		}
		else if (transaction.Equals("com.iconic.pet.vet.pony.doctor.sponge"))
		{
			GameIDs.Instance.Sponge = true;
			DisableLocks();
			DialogScript.Instance.AlertView("Sponge Purchase Successfull");		
		}
		
	}

	#region IABAndroidManager event listeners

	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps each handler registered at most once
	/// per enable.
	/// </summary>
	void OnEnable()
	{
		// Listen to all billing events
		IABAndroidManager.billingSupportedEvent += billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent += purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent += purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent += purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent += purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent += purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent += transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent += transactionRestoreFailedEvent;
	}

	
	void OnDisable()
	{
		// Remove all event handlers
		IABAndroidManager.billingSupportedEvent -= billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent -= purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent -= purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent -= purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent -= purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent -= transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent -= transactionRestoreFailedEvent;
	}
	
	
	void billingSupportedEvent( bool isSupported )
	{
		Debug.Log( "billingSupportedEvent: " + isSupported );
	}
	
	
	void purchaseSignatureVerifiedEvent( string signedData, string signature  )
	{
		Debug.Log( "purchaseSignatureVerifiedEvent. signedData: " + signedData + ", signature: " + signature );
	}	
	
	/// <summary>
	/// Among these handlers only this one changes purchase state; cancel, refund and failure are
	/// only logged.
	/// </summary>
	void purchaseSucceededEvent( string productId )
	{
		Debug.Log( "purchaseSucceededEvent: " + productId );
		UnlockObjects(productId);

	}
	
	
	void purchaseCancelledEvent( string productId )
	{
		Debug.Log( "purchaseCancelledEvent: " + productId );
	}
	
	
	void purchaseRefundedEvent( string productId )
	{
		Debug.Log( "purchaseRefundedEvent: " + productId );
	}
	
	
	void purchaseFailedEvent( string productId )
	{
		Debug.Log( "purchaseFailedEvent: " + productId );
	}	

	
	/// <summary>
	/// A restore shows a success dialog but sets no flags itself.
	/// </summary>
	void transactionsRestoredEvent()
	{
		Debug.Log( "transactionsRestoredEvent" );
		DialogScript.Instance.AlertView("Restore Purchase Successfull");

	}
	
	
	void transactionRestoreFailedEvent( string error )
	{
		Debug.Log( "transactionRestoreFailedEvent: " + error );
	}
	#endregion
}
