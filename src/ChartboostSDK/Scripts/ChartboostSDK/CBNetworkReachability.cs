namespace ChartboostSDK {
	/// <summary>
	/// Indicate an error code in the delegate when processing a click on a Chartboost view.
	/// </summary>
	public enum CBClickError {
		/**
		 * The URI used for the click was invalid or nonexistent.
		 */
		UriInvalid,	//CBClickErrorUriInvalid
		/**
		 * The URI used for the click was not recognized by the system.
		 */
		UriUnrecognized,	//CBClickErrorUriUnrecognized
		/**
		 * The user did not pass the age gate.
		 */
		AgeGateFailure,	//CBClickErrorAgeGateFailure
		/**
		 * An internal error occurred while handling the click.
		 */
		Internal	//CBClickErrorInternal
	}
}
