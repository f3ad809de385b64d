/*
 * Compiles a user-entered equation once with the Flee expression library, then evaluates it many
 * times with four double inputs named A, B, C and D. The constructor builds a context that imports
 * System.Math and declares the four variables, then compiles against it. Execute writes its inputs
 * into that same context before each evaluation, so the compiled expression reads the current
 * values. An empty or failed compile leaves the expression null, and Execute then returns 0 on
 * every call.
 */
using System;
using System.Windows.Forms;

namespace NeoFoxViewer
{
    public class MathChannelClass
    {
        private Flee.PublicTypes.IDynamicExpression equation;
        private Flee.PublicTypes.ExpressionContext context = new Flee.PublicTypes.ExpressionContext();
        
        /// <summary>
        /// True only after a successful compile; it stays false for an empty equation or a compile
        /// error, since the catch block never sets it.
        /// </summary>
        public bool bValid;
        string strEquation = "";

        public MathChannelClass(string strEq)
        {
            try
            {
                strEquation = strEq;
                context.Options.EmitToAssembly = false;
                // Lets equations call System.Math members such as Sqrt or Sin.
                context.Imports.AddType(typeof(System.Math));
                
                // A, B, C, D are variables - populate with math channels
                context.Variables.Add("A", 0.0);
                // Seeding each variable with 0.0 makes it a double, which the compiled expression
                // and Execute's assignments rely on.
                context.Variables.Add("B", 0.0);
                context.Variables.Add("C", 0.0);
                context.Variables.Add("D", 0.0);
                
                // A null strEq makes Trim throw, so it ends in the catch block and shows the
                // compile-failure message.
                if (strEq.Trim().Length == 0)
                {
                    equation = null;
                    bValid = false;
                }
                else
                {
                    equation = context.CompileDynamic(strEq);
                    bValid = true;
                }
            }
            catch (Exception ex)
            {
                string err = "Math Channel Exception\r\n\r\n" + ex.ToString();
                frmMain.CheckAndLogException(ex, err);
                
                equation = null;
                MessageBox.Show("The math channel could not compile the equation\n\n" + strEq, "Math Channel", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        public double Execute(double A, double B, double C, double D)
        {
            if (equation == null) return 0;

            try
            {
                // These slots are shared per instance, so concurrent calls on one object would
                // overwrite each other's inputs.
                context.Variables["A"] = A;
                context.Variables["B"] = B;
                context.Variables["C"] = C;
                context.Variables["D"] = D;

                // A numeric result of any type is converted to double. A result that cannot be
                // converted returns 0, like any evaluation error, so 0 cannot be told apart from a real zero.
                return Convert.ToDouble(equation.Evaluate());
            }
            catch 
            {
                 return 0;
            }
        }
    }
}
