namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Defines equation types for tag converting values from one scale to another
    /// </summary>
    public enum EquationType : byte
    {
        /// <summary>
        /// Members after RAW are numbered by order: LINEAR 1, EQUATION_1 2, 4TH_POLYNOMIAL 3,
        /// BIT_MASK 4.
        /// </summary>
        WRTU_EQUATION_RAW = 0,
        WRTU_EQUATION_LINEAR,         // y = K * (ADC_value - L)
        /// <summary>
        /// For example, L 100 and K 1100 map an ADC value of 600 to 1000 * 500 / 1000 = 500.
        /// </summary>
        WRTU_EQUATION_1,              // y = 1000 * (ADC_value - L) / (K - L)
        WRTU_EQUATION_4TH_POLYNOMIAL, // y = Cust4Terms[4] * (ADC_value^4) + Cust4Terms[3] * (ADC_value^3) + Cust4Terms[2] * (ADC_value^2) + Cust4Terms[1] * (ADC_value) + Cust4Terms[0]
        WRTU_EQUATION_BIT_MASK,       // y = ADC_value;
        Quadratic = 5                 // y = A * (X ^ B), named by the client's tag dialog
    } ;
}
