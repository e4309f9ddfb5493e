/*
 * Paged forms of membership queries: each takes a starting row, a row limit and a sort expression,
 * returns a MembershipUserCollection and reports a total count through the totalRows out
 * parameter.
 */
using System.Web.Security;

namespace Telerik.Framework.Security
{
    public interface IExtendedMembershipProvider
    {
        MembershipUserCollection GetAllUsers(int from, int maxRows, string sortExpr, out int totalRows);
        MembershipUserCollection FindUsersByName(string usernameToMatch, int from, int maxRows, string sortExpr, out int totalRows);
        MembershipUserCollection FindUsersByEmail(string emailToMatch, int from, int maxRows, string sortExpr, out int totalRows);
        MembershipUserCollection GetUsersInRole(string roleName, int from, int maxRows, string sortExpr, out int totalRows);
    }
}
