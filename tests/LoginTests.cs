/*
 * Checks the login form's own work before any server answers: the order of its required-field
 * checks, and where it stores the server address.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static Exchange.Tests.TestForms;

namespace Exchange.Tests
{
    public class LoginTests
    {
        [Fact]
        public void Login_RequiresUserIdThenPassword()
        {
            using (var login = new frmServerLogin())
            {
                var errors = Field<ErrorProvider>(login, "errorProvider1");
                // With nothing filled in, the error is set on the user field. The password error
                // appears only once the user field has text.
                Click(login, "btnSave_Click");
                Assert.Equal("Enter User Id", errors.GetError(Field<MyTextBox>(login, "txtUserName")));

                Field<MyTextBox>(login, "txtUserName").Text = "someone";
                Click(login, "btnSave_Click");
                Assert.Equal("Enter Password", errors.GetError(Field<MyTextBox>(login, "txtPasswd")));
            }
        }

        [Fact]
        public void Login_StoresServerWhereTheDatabaseConnectionReadsIt()
        {
            using (var login = new frmServerLogin())
            {
                Field<MyTextBox>(login, "txtUserName").Text = "someone";
                Field<MyTextBox>(login, "txtPasswd").Text = "secret";
                Field<MyTextBox>(login, "txtIpAdd").Text = "127.0.0.2";
                Field<MyTextBox>(login, "txtPortNo").Text = "8080";
                // With no exchange server at that address the login itself fails after storing.
                try { Click(login, "btnSave_Click"); } catch (TargetInvocationException) { }
                Assert.StartsWith("server=127.0.0.2;", new DataClass().ConnectionString());
            }
        }
    }
}
