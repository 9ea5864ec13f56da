using System;

namespace GarviRa.HSMLib
{
    public class HtmlTemplate
    {
        public static string GetTemplate()
        {
            // Verbatim string: doubled quotes become single quotes. The scripts, stylesheet and
            // logo use relative paths (js/, css/, images/), so they resolve against the folder
            // where the page ends up.
            string strTemplate = @"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">
                <html xmlns=""http://www.w3.org/1999/xhtml'"">
                <head>
                <meta content=""text/html; charset=utf-8"" http-equiv=""Content-Type"" />
                    <meta http-equiv=""Pragma"" content=""no-cache""> 
                    <script src=""js/jquery-1.7.1.min.js"" type=""text/javascript""></script>
                    <script src=""js/knockout-2.0.0.js"" type=""text/javascript""></script>
                    <!-- IMPORTS -->
                    <title>_title_</title>
                    <link rel=stylesheet type=""text/css"" href=""css/style.css""> 
                    <script type=""text/javascript"">
                    /*JS*/
                    </script>
                    </head>
                    <body>
        
	                <div class=""header"">
		                <div class=""tab"">
			            <div class=""title""><img src=""images/GarviRa.png""/></div>
			                <div class=""menu"">

                          <a href=""index.html"">Home</a> | <a href=""tutorial.html"">Examples</a> | <a href=""http://download.statemachine.example"" target=""_blank"">Download</a> | <a href=""mailto:contact@statemachine.example"">Contacts</a> | <a href=""mailto:contact@statemachine.example"">Support</a>
				            

			                </div> 
		            </div>						
	            </div>	
    
                <div class=""page"">       
                    <!--CONTENT-->                     
	                <div class=""footer""><a href=""mailto:contact@statemachine.example"">Contacts</a> | <a href=""mailto:contact@statemachine.example"">Support</a></div>
                </div>
                </body>
                </html>
                ";
            // Nothing is substituted here, so each marker reaches the caller intact.
            return strTemplate;
        }

        public static string GetCSS()
        {
            // Only the last three rules carry placeholders, and each one is written right after a
            // '#', which is why the Colors values hold bare hex digits.
            string strTemplate = @"
body {
		font-family:""Segoe UI"", Tahoma, Geneva, Verdana, sans-serif;		
		font-size:12px;
		color:gray;
		margin-left: auto;
		margin-right: auto;
		margin-top:0px;
	}
	
	h1, h2, h3 {
		font-family: ""Segoe UI"", Tahoma, Geneva, Verdana, sans-serif;		
		color : Black;		
	}	
	
	.page {
		margin-top:10px;
		margin-bottom:20px;
		width:1000px;
		margin: auto;
	}	
	.tab {		
		width:1000px;
		margin: auto;        
		border-bottom:1px solid gray;
	}	
		
    .menu {margin-bottom:20px; }
	.header {
		margin-left:0px;
		margin-top:0px;
		background-color:white;		
	}	
	.footer {
		
		padding-top:10px;
	}	
	
	
	
	.title {
		font-size:30px;
		font-family:""Segoe UI"", Tahoma, Geneva, Verdana, sans-serif;
		color:black;
		padding-top:20px;
		padding-bottom:20px;		
	}		
	.footer a {
		color:gray;
	}				
	.header a {
		color:black;
	}	                 

     .btn_active { color: #_ACTIVE_;font-size:14px;font-weight:bold;} 
     .btn_inactive { color: #_INACTIVE_;font-size:14px;font-weight:bold;}                         
     .etat { color:#_CURSTATE_BACK_;font-size:22px;font-weight:bold;}        
";
            // Replace swaps every occurrence and returns a new string, hence the reassignment.
            // With the defaults, "#_ACTIVE_" becomes "#1BA1E2". _ACTIVE_ does not match inside
            // _INACTIVE_, since an N, not an underscore, comes before ACTIVE there.
            strTemplate = strTemplate.Replace("_ACTIVE_", Colors.OperationPossibleColor);
            strTemplate = strTemplate.Replace("_INACTIVE_", Colors.OperationImpossibleColor);
            strTemplate = strTemplate.Replace("_CURSTATE_BACK_", Colors.CurrentStateBackColor);
            strTemplate = strTemplate.Replace("_CURSTATE_FORE_", Colors.CurrentStateForeColor);

            return strTemplate;
        }
    }
}
