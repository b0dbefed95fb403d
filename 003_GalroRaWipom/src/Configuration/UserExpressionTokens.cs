namespace GalroRa.Wipom.Configuration
{
    /// <summary>
    /// Operator words of UserDefinedExpression.Expression (odd positions; even positions hold tag
    /// ids), as DeviceConfiguration.UserExpressionToString reads them. NONE ends the expression.
    /// </summary>
    public enum UserExpressionTokens : short
    {
        NONE = 0,
        AND = 1,
        OR = 2,
        MUL = 3,
        DIV = 4,
        ADD = 5,
        SUB = 6
    }
}
