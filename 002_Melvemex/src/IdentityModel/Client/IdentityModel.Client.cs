/*
 * Declares two enums: how client credentials are sent, and what kind of error a response carries.
 */
using System;

namespace IdentityModel.Client
{
    public enum AuthenticationStyle
    {
        BasicAuthentication,
        PostValues,
        Custom
    }
    
    public enum ResponseErrorType
    {
        None,
        Protocol,
        Http,
        Exception,
        PolicyViolation
    }
}
