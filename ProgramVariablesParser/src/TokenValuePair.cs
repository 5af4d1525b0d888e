/*
 * Pairs a kind from the Tokens enum with its string value; both are set by the constructor and
 * stay replaceable through setters.
 */
namespace ProgramVariablesParser
{
    public class TokenValuePair
    {
        private Tokens token;
        private string  value;

        public TokenValuePair(Tokens token, string value)
        {
            this.token = token;
            this.value = value;
        }

        public Tokens Token
        {
            get { return token; }
            set { token = value; }
        }

        public string Value
        {
            get { return value; }
            // The field needs this. because the setter's implicit parameter is also named value.
            set { this.value = value; }
        }
    }
}
