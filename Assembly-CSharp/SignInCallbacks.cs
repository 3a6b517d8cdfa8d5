/*
 * Callback contract with separate methods for failed and successful sign-in outcomes.
 */
using UnityEngine;


public interface SignInCallBacks
{
	void SignInFailed();
	void SignInSucceeded();
}
