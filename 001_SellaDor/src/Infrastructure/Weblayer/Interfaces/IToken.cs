/*
 * Describes an access token with its refresh token, lifetime and expiry; bearer is the only token
 * type.
 */
using System;

namespace SellaDor.Infrastructure.Weblayer.Interfaces
{
	public interface IToken
	{
		string    AccessToken  { get; }
		string    RefreshToken { get; }
		long      ExpiresIn    { get; }
		TokenType TokenType    { get; }
		
		DateTime  ExpirationDate { get; }
	}

	public enum TokenType
	{
		bearer
	}
}
