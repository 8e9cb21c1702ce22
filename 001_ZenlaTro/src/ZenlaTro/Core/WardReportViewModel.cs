/*
 * Builds an HTML ward audit report and computes ward-level scores from the audited room data held
 * by DataManager. getWardReportTables is the main path. It picks template variants from the app
 * flags, zeroes the per-domain score fields, and calls getAreaReportTable for each room grouped by
 * functional risk category; that call renders the room and adds its points to those fields. It
 * then turns the totals into percentages and colours through setScoresAndColors, fills the
 * summary, style and signature templates, saves the report when not read-only, and joins the
 * pieces. GetWardScores, GetWardOverallScore and GetWardStarRating recompute scores from the same
 * audited areas without producing HTML. WardAreas, curWardID, AuditType and SlotId must be set
 * before any of these run.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Net;
using System.Text.RegularExpressions;
using ZenlaTro.Core.Helpers;
using ZenlaTro.Core.Models.Evidence;
using eCAM.Core.Models;

namespace ZenlaTro.Core
{
    public class WardReportViewModel : BaseViewModel
    {
        /// <summary>
        /// Summary score template with Domestic, Estates and Nursing columns. getWardReportTables
        /// fills INPUT5, INPUT6 and INPUT11 with each domain's percentage, INPUT7, INPUT8 and
        /// INPUT12 with actual points, and INPUT9, INPUT10 and INPUT13 with available points. The
        /// tg-vn4cDOM, tg-vn4cEST and tg-vn4cNUR classes take the per-domain background colours
        /// substituted into Style. getWardReportTables overwrites this field with a variant when an
        /// app flag selects one, and that choice stays on the instance.
        /// </summary>
        string Table1 =
@"</style> 

<table class= ""tg"" style= ""undefined;table-layout: fixed; width: 100%""> 
<colgroup> 
 <col style= ""width: 25% ""> 
<col style= ""width: 25% "">
 <col style= ""width: 25% ""> 
 <col style= ""width: 25% ""> 

</colgroup> 

</br>
<table class= ""tg"" style= ""undefined;table-layout: fixed; width: 100%"" border = 1> 

<colgroup> 
 <col style= ""width: 25% ""> 
<col style= ""width: 25% "">
 <col style= ""width: 25% ""> 
<col style= ""width: 25% ""> 
</colgroup> 

  <tr>     
 <th class= ""tg-4kyz"" ></th> 
 <th class= ""tg-4kyz"" >"+ Localisation.LocalisationStrings["localisation_Domestic_key"] +@"</th> 
 <th class= ""tg-4kyz"" >"+ Localisation.LocalisationStrings["localisation_Estates_key"] +@"</th> 
 <th class= ""tg-4kyz"" >"+ Localisation.LocalisationStrings["localisation_Nursing_key"] +@"</th> 
 </tr>   


 <tr>     
<td class= ""tg-vn4c"">Audit Score</td>      
 <td class= ""tg-vn4cDOM"">{INPUT5}</td> 
<td class= ""tg-vn4cEST"">{INPUT6}</td> 
<td class= ""tg-vn4cNUR"">{INPUT11}</td> 

 </tr>

 <tr>    
 <td class= ""tg-tkp3"">Actual Score</td> 
 <td class= ""tg-tkp3"">{INPUT7}</td> 
    <td class= ""tg-tkp3"">{INPUT8}</td>  
    <td class= ""tg-tkp3"">{INPUT12}</td>  
 </tr>  

 <tr>    
 <td class= ""tg-vn4c "">Available Points</td>  
   <td class= ""tg-vn4c "">{INPUT9}</td>  
   <td class= ""tg-vn4c "">{INPUT10}</td>    
   <td class= ""tg-vn4c "">{INPUT13}</td>   
</tr>

 </table>";
        /// <summary>
        /// Variant chosen under DomesticRectificationsOnly. It keeps Table1's placeholders, but the
        /// second colgroup gives the label column 75%, the Domestic column 25% and the Estates and
        /// Nursing columns 0%, so the width goes to the label and the Domestic score.
        /// </summary>
        string Table1Quatalin =
 @"</style> 

<table class= ""tg"" style= ""undefined;table-layout: fixed; width: 100%""> 
<colgroup> 
 <col style= ""width: 25% ""> 
<col style= ""width: 25% "">
 <col style= ""width: 25% ""> 
 <col style= ""width: 25% ""> 

</colgroup> 

</br>
<table class= ""tg"" style= ""undefined;table-layout: fixed; width: 100%"" border = 1> 

<colgroup> 
 <col style= ""width: 75% ""> 
<col style= ""width: 25% "">
 <col style= ""width: 0% ""> 
<col style= ""width: 0% ""> 
</colgroup> 

  <tr>     
 <th class= ""tg-4kyz"" ></th> 
 <th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Domestic_key"] + @"</th> 
 <th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Estates_key"] + @"</th> 
 <th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Nursing_key"] + @"</th> 
 </tr>   


 <tr>     
<td class= ""tg-vn4c"">Audit Score</td>      
 <td class= ""tg-vn4cDOM"">{INPUT5}</td> 
<td class= ""tg-vn4cEST"">{INPUT6}</td> 
<td class= ""tg-vn4cNUR"">{INPUT11}</td> 

 </tr>

 <tr>    
 <td class= ""tg-tkp3"">Actual Score</td> 
 <td class= ""tg-tkp3"">{INPUT7}</td> 
    <td class= ""tg-tkp3"">{INPUT8}</td>  
    <td class= ""tg-tkp3"">{INPUT12}</td>  
 </tr>  

 <tr>    
 <td class= ""tg-vn4c "">Available Points</td>  
   <td class= ""tg-vn4c "">{INPUT9}</td>  
   <td class= ""tg-vn4c "">{INPUT10}</td>    
   <td class= ""tg-vn4c "">{INPUT13}</td>   
</tr>

 </table>";
        /// <summary>
        /// Variant chosen under NursingRectificationsOnly. The colgroup widths of 75%, 0%, 0% and
        /// 25% leave width for the label column and the last column, whose cells carry the Nursing
        /// placeholders INPUT11, INPUT12 and INPUT13.
        /// </summary>
        string Table1NursingOnly =
 @"</style> 

<table class= ""tg"" style= ""undefined;table-layout: fixed; width: 100%""> 
<colgroup> 
 <col style= ""width: 25% ""> 
<col style= ""width: 25% "">
 <col style= ""width: 25% ""> 
 <col style= ""width: 25% ""> 

</colgroup> 

</br>
<table class= ""tg"" style= ""undefined;table-layout: fixed; width: 100%"" border = 1> 

<colgroup> 
 <col style= ""width: 75% ""> 
<col style= ""width: 0% "">
 <col style= ""width: 0% ""> 
<col style= ""width: 25% ""> 
</colgroup> 

  <tr>     
 <th class= ""tg-4kyz"" ></th> 
 <th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Nursing_key"] + @"</th> 
 <th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Estates_key"] + @"</th> 
 <th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Nursing_key"] + @"</th> 
 </tr>   


 <tr>     
<td class= ""tg-vn4c"">Audit Score</td>      
 <td class= ""tg-vn4cDOM"">{INPUT5}</td> 
<td class= ""tg-vn4cEST"">{INPUT6}</td> 
<td class= ""tg-vn4cNUR"">{INPUT11}</td> 

 </tr>

 <tr>    
 <td class= ""tg-tkp3"">Actual Score</td> 
 <td class= ""tg-tkp3"">{INPUT7}</td> 
    <td class= ""tg-tkp3"">{INPUT8}</td>  
    <td class= ""tg-tkp3"">{INPUT12}</td>  
 </tr>  

 <tr>    
 <td class= ""tg-vn4c "">Available Points</td>  
   <td class= ""tg-vn4c "">{INPUT9}</td>  
   <td class= ""tg-vn4c "">{INPUT10}</td>    
   <td class= ""tg-vn4c "">{INPUT13}</td>   
</tr>

 </table>";

        /// <summary>
        /// Variant chosen under HideNurcingRectifigations, with three columns holding only the
        /// Domestic and Estates placeholders. The Nursing, Environmental, Porters and Beds
        /// replacements in getWardReportTables still run, but string.Replace returns the text
        /// unchanged when a placeholder is absent, so they have no effect here.
        /// </summary>
        string TableNoNurcing =
@"</style> 

<table class= ""tg"" style= ""undefined;table-layout: fixed; width: 100%""> 
<colgroup> 
 <col style= ""width: 25% ""> 
<col style= ""width: 25% "">
 <col style= ""width: 25% ""> 
 <col style= ""width: 25% ""> 

</colgroup> 

</br>
<table class= ""tg"" style= ""undefined;table-layout: fixed; width: 100%"" border = 1> 

<colgroup> 
 <col style= ""width: 33% ""> 
<col style= ""width: 33% "">
 <col style= ""width: 33% ""> 
</colgroup> 

  <tr>     
 <th class= ""tg-4kyz"" ></th> 
 <th class= ""tg-4kyz"" >"+ Localisation.LocalisationStrings["localisation_Domestic_key"] +@"</th> 
 <th class= ""tg-4kyz"" >"+ Localisation.LocalisationStrings["localisation_Estates_key"] +@"</th> 
 </tr>   


 <tr>     
<td class= ""tg-vn4c"">Audit Score</td>      
 <td class= ""tg-vn4cDOM"">{INPUT5}</td> 
<td class= ""tg-vn4cEST"">{INPUT6}</td> 

 </tr>

 <tr>    
 <td class= ""tg-tkp3"">Actual Score</td> 
 <td class= ""tg-tkp3"">{INPUT7}</td> 
    <td class= ""tg-tkp3"">{INPUT8}</td>  
 </tr>  

 <tr>    
 <td class= ""tg-vn4c "">Available Points</td>  
   <td class= ""tg-vn4c "">{INPUT9}</td>  
   <td class= ""tg-vn4c "">{INPUT10}</td>    
</tr>

 </table>";

        /// <summary>
        /// Variant chosen under IncludeEnvironmentalRectifications. It adds an Environmental column
        /// with INPUT16 for the percentage, INPUT14 for actual points and INPUT15 for available
        /// points, coloured through tg-vn4cENV.
        /// </summary>
        string TableEnvironmental =
@"</style> 

<table class= ""tg"" style= ""undefined;table-layout: fixed; width: 100%""> 
<colgroup> 
 <col style= ""width: 25% ""> 
<col style= ""width: 25% "">
 <col style= ""width: 25% ""> 
 <col style= ""width: 25% ""> 

</colgroup> 

</br>
<table class= ""tg"" style= ""undefined;table-layout: fixed; width: 100%"" border = 1> 

<colgroup> 
 <col style= ""width: 20% ""> 
<col style= ""width: 20% "">
 <col style= ""width: 20% ""> 
<col style= ""width: 20% "">
<col style= ""width: 20% "">
</colgroup> 

  <tr>     
 <th class= ""tg-4kyz"" ></th> 
 <th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Domestic_key"] + @"</th> 
 <th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Estates_key"] + @"</th> 
 <th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Nursing_key"] + @"</th> 
<th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Environmental_key"] + @"</th> 
 </tr>   


 <tr>     
<td class= ""tg-vn4c"">Audit Score</td>      
<td class= ""tg-vn4cDOM"">{INPUT5}</td> 
<td class= ""tg-vn4cEST"">{INPUT6}</td> 
<td class= ""tg-vn4cNUR"">{INPUT11}</td> 
<td class= ""tg-vn4cENV"">{INPUT16}</td> 
 </tr>

 <tr>    
 <td class= ""tg-tkp3"">Actual Score</td> 
 <td class= ""tg-tkp3"">{INPUT7}</td> 
 <td class= ""tg-tkp3"">{INPUT8}</td>  
 <td class= ""tg-tkp3"">{INPUT12}</td>  
 <td class= ""tg-tkp3"">{INPUT14}</td>  
 </tr>  

 <tr>    
 <td class= ""tg-vn4c "">Available Points</td>  
   <td class= ""tg-vn4c "">{INPUT9}</td>  
   <td class= ""tg-vn4c "">{INPUT10}</td>    
   <td class= ""tg-vn4c "">{INPUT13}</td>   
   <td class= ""tg-vn4c "">{INPUT15}</td>   
</tr>

 </table>";

        /// <summary>
        /// Variant chosen under SixRectifications, covering all six domains. Porters uses INPUT19,
        /// INPUT17 and INPUT18 and Beds uses INPUT22, INPUT20 and INPUT21, matching the
        /// replacements in getWardReportTables. Its seven header cells line up with the seven col
        /// entries.
        /// </summary>
        string TableFiveRect =
@"</style> 

<table class= ""tg"" style= ""undefined;table-layout: fixed; width: 100%""> 
<colgroup> 
 <col style= ""width: 25% ""> 
<col style= ""width: 25% "">
 <col style= ""width: 25% ""> 
 <col style= ""width: 25% ""> 

</colgroup> 

</br>
<table class= ""tg"" style= ""undefined;table-layout: fixed; width: 100%"" border = 1> 

<colgroup> 
 <col style= ""width: 15% ""> 
<col style= ""width: 10% "">
 <col style= ""width: 10% ""> 
<col style= ""width: 10% "">
<col style= ""width: 10% "">
<col style= ""width: 10% "">
<col style= ""width: 10% ""> 
</colgroup> 

  <tr>     
 <th class= ""tg-4kyz"" ></th> 
 <th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Domestic_key"] + @"</th> 
 <th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Estates_key"] + @"</th> 
 <th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Nursing_key"] + @"</th> 
<th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Environmental_key"] + @"</th> 
<th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Porters_key"] + @"</th> 
<th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Beds_key"] + @"</th> 
 </tr>   


 <tr>     
<td class= ""tg-vn4c"">Audit Score</td>      
<td class= ""tg-vn4cDOM"">{INPUT5}</td> 
<td class= ""tg-vn4cEST"">{INPUT6}</td> 
<td class= ""tg-vn4cNUR"">{INPUT11}</td> 
<td class= ""tg-vn4cENV"">{INPUT16}</td>
<td class= ""tg-vn4cPOR"">{INPUT19}</td>
<td class= ""tg-vn4cBED"">{INPUT22}</td> 
 </tr>

 <tr>    
 <td class= ""tg-tkp3"">Actual Score</td> 
 <td class= ""tg-tkp3"">{INPUT7}</td> 
 <td class= ""tg-tkp3"">{INPUT8}</td>  
 <td class= ""tg-tkp3"">{INPUT12}</td>  
 <td class= ""tg-tkp3"">{INPUT14}</td>  
 <td class= ""tg-tkp3"">{INPUT17}</td>
 <td class= ""tg-tkp3"">{INPUT20}</td>  
 </tr>  

 <tr>    
 <td class= ""tg-vn4c "">Available Points</td>  
   <td class= ""tg-vn4c "">{INPUT9}</td>  
   <td class= ""tg-vn4c "">{INPUT10}</td>    
   <td class= ""tg-vn4c "">{INPUT13}</td>   
   <td class= ""tg-vn4c "">{INPUT15}</td> 
   <td class= ""tg-vn4c "">{INPUT18}</td> 
   <td class= ""tg-vn4c "">{INPUT21}</td>   
</tr>

 </table>";


        /// <summary>
        /// Variant chosen under FiveRectifications: the six-domain layout without the Beds column.
        /// INPUT20 to INPUT22 are absent, so their replacements leave this template unchanged.
        /// </summary>
        string TableFiveSERect =
@"</style> 

<table class= ""tg"" style= ""undefined;table-layout: fixed; width: 100%""> 
<colgroup> 
 <col style= ""width: 25% ""> 
<col style= ""width: 25% "">
 <col style= ""width: 25% ""> 
 <col style= ""width: 25% ""> 

</colgroup> 

</br>
<table class= ""tg"" style= ""undefined;table-layout: fixed; width: 100%"" border = 1> 

<colgroup> 
 <col style= ""width: 15% ""> 
<col style= ""width: 13% "">
 <col style= ""width: 13% ""> 
<col style= ""width: 13% "">
<col style= ""width: 13% "">
<col style= ""width: 13% "">
</colgroup> 

  <tr>     
 <th class= ""tg-4kyz"" ></th> 
 <th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Domestic_key"] + @"</th> 
 <th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Estates_key"] + @"</th> 
 <th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Nursing_key"] + @"</th> 
<th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Environmental_key"] + @"</th> 
<th class= ""tg-4kyz"" >" + Localisation.LocalisationStrings["localisation_Porters_key"] + @"</th> 
 </tr>   


 <tr>     
<td class= ""tg-vn4c"">Audit Score</td>      
<td class= ""tg-vn4cDOM"">{INPUT5}</td> 
<td class= ""tg-vn4cEST"">{INPUT6}</td> 
<td class= ""tg-vn4cNUR"">{INPUT11}</td>
<td class= ""tg-vn4cENV"">{INPUT16}</td>
<td class= ""tg-vn4cPOR"">{INPUT19}</td> 
 </tr>

 <tr>    
 <td class= ""tg-tkp3"">Actual Score</td> 
 <td class= ""tg-tkp3"">{INPUT7}</td> 
 <td class= ""tg-tkp3"">{INPUT8}</td>  
 <td class= ""tg-tkp3"">{INPUT12}</td>  
 <td class= ""tg-tkp3"">{INPUT14}</td>
 <td class= ""tg-tkp3"">{INPUT17}</td>  
 </tr>  

 <tr>    
 <td class= ""tg-vn4c "">Available Points</td>  
   <td class= ""tg-vn4c "">{INPUT9}</td>  
   <td class= ""tg-vn4c "">{INPUT10}</td>    
   <td class= ""tg-vn4c "">{INPUT13}</td> 
   <td class= ""tg-vn4c "">{INPUT15}</td> 
   <td class= ""tg-vn4c "">{INPUT18}</td>   
</tr>

 </table>";
		string Table2 = @"<table class=""tg"" style=""undefined;table-layout: fixed; width: 100%"">
<colgroup>
<col style=""width: 203px"">
<col style=""width: 203px"">
<col style=""width: 203px"">
<col style=""width: 203px"">
</colgroup>
  <tr>
    <th class=""tg-4kyz"" colspan=""4"">"+Localisation.LocalisationStrings["localisation_Environmental_key"] + @" Factors</th>
  </tr>
  <tr>
    <td class=""tg-tkp3"">Building Fabric</td>
    <td class=""tg-tkp3"">{INPUT1}</td>
    <td class=""tg-tkp3"">Local Governance</td>
    <td class=""tg-tkp3"">{INPUT2}</td>
  </tr>
  <tr>
    <td class=""tg-tkp3"">Client Group</td>
    <td class=""tg-tkp3"">{INPUT3}</td>
    <td class=""tg-tkp3"">" + Localisation.LocalisationStrings["localisation_Domestic_key"] + @" Staff Compliance</td>
    <td class=""tg-tkp3"">{INPUT4}</td>
  </tr>
  <tr>
    <td class=""tg-9cvi"" colspan=""4"">Total Adjustments: {INPUT5}</td>
  </tr>
</table>";
        /// <summary>
        /// Signature table. Each signer has an image cell spanning two rows (INPUT1, INPUT3,
        /// INPUT5, INPUT7, INPUT8) and a row below for the printed name or note. Those rows hold
        /// INPUT2, INPUT4 and INPUT6 for the first three signers, INPUT9 under the peer review
        /// image and INPUT10 under the public involvement image. getWardReportTables swaps the
        /// English row labels for SignOffUser headers by exact text match, so these label strings
        /// must stay identical to the literals used there.
        /// </summary>
        string Table3 = @"<table class=""tg"" style=""undefined;table-layout: fixed; width: 100%"">
			<colgroup>
			<col style=""width: 50%"">
			<col style=""width: 50%"">
			</colgroup>
			<tr>
			<th class=""tg-4kyz"" colspan=""2"">Signatures</th>
			</tr>
			<tr>
			<td class=""tg-tkp3"">Service User</td>
			<td class=""tg-tkp3"" rowspan=""2"">{INPUT1}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">{INPUT2}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">Cleaning Services Provider Rep</td>
			<td class=""tg-tkp3"" rowspan=""2"">{INPUT3}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">{INPUT4}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">Management Representative</td>
			<td class=""tg-tkp3"" rowspan=""2"">{INPUT5}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">{INPUT6}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">Peer Review at this Monitor</td>
			<td class=""tg-tkp3"" rowspan=""2"">{INPUT7}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">{INPUT9}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">Public Involvement in this Peer Review</td>
			<td class=""tg-tkp3"" rowspan=""2"">{INPUT8}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">{INPUT10}</td>
			</tr>
			</table>";


        /// <summary>
        /// Signature table used when getAreaReportTable sees WalesSignOff. It is Table3 without the
        /// Management Representative rows, so INPUT5 and INPUT6 are absent and their replacements
        /// and label swap do nothing.
        /// </summary>
        string Table3_1 = @"<table class=""tg"" style=""undefined;table-layout: fixed; width: 100%"">
			<colgroup>
			<col style=""width: 50%"">
			<col style=""width: 50%"">
			</colgroup>
			<tr>
			<th class=""tg-4kyz"" colspan=""2"">Signatures</th>
			</tr>
			<tr>
			<td class=""tg-tkp3"">Service User</td>
			<td class=""tg-tkp3"" rowspan=""2"">{INPUT1}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">{INPUT2}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">Cleaning Services Provider Rep</td>
			<td class=""tg-tkp3"" rowspan=""2"">{INPUT3}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">{INPUT4}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">Peer Review at this Monitor</td>
			<td class=""tg-tkp3"" rowspan=""2"">{INPUT7}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">{INPUT9}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">Public Involvement in this Peer Review</td>
			<td class=""tg-tkp3"" rowspan=""2"">{INPUT8}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">{INPUT10}</td>
			</tr>
			</table>";
        /// <summary>
        /// Signature table used under IxrotroSignOff, holding only the first three signers. The
        /// peer review and public involvement placeholders INPUT7 to INPUT10 are absent here.
        /// </summary>
        string Table4 = @"<table class=""tg"" style=""undefined;table-layout: fixed; width: 100%"">
			<colgroup>
			<col style=""width: 50%"">
			<col style=""width: 50%"">
			</colgroup>
			<tr>
			<th class=""tg-4kyz"" colspan=""2"">Signatures</th>
			</tr>
			<tr>
			<td class=""tg-tkp3"">Service User</td>
			<td class=""tg-tkp3"" rowspan=""2"">{INPUT1}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">{INPUT2}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">Cleaning Services Provider Rep</td>
			<td class=""tg-tkp3"" rowspan=""2"">{INPUT3}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">{INPUT4}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">Management Representative</td>
			<td class=""tg-tkp3"" rowspan=""2"">{INPUT5}</td>
			</tr>
			<tr>
			<td class=""tg-tkp3"">{INPUT6}</td>
			</tr>
			<tr>
			</table>";

        /// <summary>
        /// Spacer appended after each room table and between the main report sections.
        /// </summary>
        private const string Break3 = "</br></br></br>";

        /// <summary>
        /// CSS for the summary and signature tables. getWardReportTables replaces the six colour
        /// placeholders with hex values once every domain colour is final. The .tg rules are
        /// declared twice; under the normal CSS cascade the later declaration of equal specificity
        /// wins, so plain table cells get the #F7FDFA background rather than the earlier black one.
        /// </summary>
        private const string Style =
@"<style type=""text/css"">
			.tg  {border-collapse:collapse;border-spacing:0;border-color:#999;margin:0px auto;}
			.tg td{font-family:Arial, sans-serif;font-size:14px;padding:10px 5px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#999;color:#444;background-color:#000000;}
			.tg th{font-family:Arial, sans-serif;font-size:14px;font-weight:normal;padding:10px 5px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#999;color:#fff;background-color:#000000;}
			.tg .tg-vn4c{background-color:#F4F4F4;text-align:center; padding:25px 5px;}
			.tg .tg-vn4cDOM{background-color:{DOMCOLOR};text-align:center; padding:10px 5px;}
			.tg .tg-vn4cEST{background-color:{ESTCOLOR};text-align:center; padding:10px 5px;}
			.tg .tg-vn4cNUR{background-color:{NURCOLOR};text-align:center; padding:10px 5px;}
			.tg .tg-vn4cENV{background-color:{ENVCOLOR};text-align:center; padding:10px 5px;}
			.tg .tg-vn4cPOR{background-color:{PORTCOLOR};text-align:center; padding:10px 5px;}
			.tg .tg-vn4cBED{background-color:{BEDCOLOR};text-align:center; padding:10px 5px;}
			.tg .tg-031e{text-align:left; overflow-wrap: break-word; padding:25px 5px;}
			.tg .tg-5hgy{background-color:#F4F4F4;text-align:center; padding:10px 5px;}
			.tg .tg-tkp3{background-color:F4F4F4; text-align:center; padding:10px 5px;}


			.tg  {border-collapse:collapse;border-spacing:0;border-color:#999;}
			.tg td{font-family:Arial, sans-serif;font-size:14px;padding:10px 5px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#999;color:#444;background-color:#F7FDFA;}
			.tg th{font-family:Arial, sans-serif;font-size:14px;font-weight:normal;padding:10px 5px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#999;color:#fff;background-color:#26ADE4;}
			.tg .tg-9cvi{font-size:20px;background-color:#b2b2b2;color:#ffffff;text-align:center}
			.tg .tg-4kyz{font-size:20px;text-align:center;background-color:#e7e7e7;color:#449A39;font-weight:bold;  padding:30px 5px; overflow-wrap: break-word; }
			.tg .tg-tkp3{background-color:F4F4F4;text-align:center}
			</style>";

		/// <summary>
		/// Ward identifier used for ward lookups, the audit clean-up, threshold selection and
		/// saving the report.
		/// </summary>
		public string curWardID { get; set; }
		public string currentWardName { get; set; }
		/// <summary>
		/// Due date that setHeaderPath puts in the page header.
		/// </summary>
		public DateTime curDueDate { get; set; }
        /// <summary>
        /// Together with SlotId, selects which audited-area records DataManager returns and which
        /// saved report is written or discarded.
        /// </summary>
        public string AuditType { get; set; }
        /// <summary>
        /// Rooms of the ward. This must be set, normally by LoadWardAreas, before scores or report
        /// tables are produced, because those methods enumerate it without a null check.
        /// </summary>
        public List<WardArea> WardAreas { get; set; }
		/// <summary>
		/// Report header data: auditor, date and time, sign-off names and parameters, and the saved
		/// Scores array. SetupData fills it, and PreviewMode replaces it with a placeholder report.
		/// </summary>
		public WardReport mReport { get; set; }
        /// <summary>
        /// When false, getWardReportTables writes the computed scores into mReport and saves it
        /// before building the rest of the HTML.
        /// </summary>
        public bool ReadOnly { get; set; }
        public bool IsAndroid { get; set; }
        public int SlotId { get; set; }

        /// <summary>
        /// Running sums of actual and available points per domain. getWardReportTables zeroes them,
        /// getAreaReportTable adds each room's items, and setScoresAndColors and the summary table
        /// then read the totals. The values are therefore only meaningful after a complete
        /// getWardReportTables pass.
        /// </summary>
        double DomesticActualScore;
		double DomesticTotalScore;
		double EstatesActualScore;
		double EstatesTotalScore;
		double NursingActualScore;
		double NursingTotalScore;
		double EnvironmentalActualScore;
		double EnvironmentalTotalScore;
        double PortersActualScore;
        double PortersTotalScore;
        double BedsActualScore;
        double BedsTotalScore;

        /// <summary>
        /// Returns every SignOffUser row from the local database. getWardReportTables uses each
        /// row's Id and Header to relabel signature rows.
        /// </summary>
        public IEnumerable<SignOffUser> GetSignOfUsers()
        {
            // GetItems is called with an int key type here, while the risk category lookups below
            // use long.
            return DataManager.Instance.mDBManager.GetItems<SignOffUser, int>();
        }

        /// <summary>
        /// Summary cell background colours. setScoresAndColors sets them from the target score,
        /// getWardReportTables then turns a domain grey (#bdbdbd) when it has no points at all, and
        /// the result is substituted into Style.
        /// </summary>
        string DomesticColor = "";
        string EstatesColor = "";
        string NursingColor = "";
        string EnvironmentalColor = "";
        string PortersColor = "";
        string BedsColor = "";

        /// <summary>
        /// Filled by getThresholds during setScoresAndColors from the ward's threshold record; all
        /// three stay at zero when no record is found.
        /// </summary>
        float AmberThreshold;
        float GreenThreshold;
        float RedThreshold;

        /// <summary>
        /// Restores mReport from a stored compressed JSON payload. Returns false when the bytes are
        /// null, when they decompress to an empty string, or when any step throws; a thrown
        /// exception is also written to the error log. Otherwise it returns true after
        /// deserialising. A false result leaves mReport unchanged.
        /// </summary>
        public bool SetupData(byte[] mReportCompressed)
        {
            try
			{
				if (mReportCompressed != null)
				{
					string report = DecompressByteArray(mReportCompressed);

					if (!string.IsNullOrEmpty(report))
					{
						mReport = JsonSerializerHelper.DeserializeObject<WardReport>(report);
					}
					else
					{
						//Audit was not saved
						return false;
					}
				}
				else
				{
					//Audit was not saved
					return false;
				}
			}
			catch (Exception e)
			{
				// Message and stack trace are joined with a space into a single log entry.
				DataManager.Instance.saveErrorLog(e.Message + " " + e.StackTrace);
				return false;
			}

            return true;
        }

        /// <summary>
        /// Rebuilds WardAreas from the ward found by curWardID. A missing ward leaves an empty list
        /// rather than null. getWardReportTables then renders no room tables, but GetWardScores
        /// throws on its First() call.
        /// </summary>
        public void LoadWardAreas()
        {
            WardAreas = new List<WardArea>();
            // The boolean argument differs from the false passed by getThresholds; both look up
            // the same ward id.
            var CurWard = DataManager.Instance.getWardByID(curWardID, true);
            if(CurWard != null)
            {
                foreach (var Area in CurWard.WardArea)
                {
                    WardAreas.Add(Area);
                }
            }            
        }

        /// <summary>
        /// Asks DataManager to clean up stored audit data for this ward, audit type and slot,
        /// passing an empty list as the last argument.
        /// </summary>
        public void DiscardAudit()
        {
            DataManager.Instance.CleanUp(curWardID,AuditType, SlotId, new List<string>());
        }

        /// <summary>
        /// Writes the ward name and formatted due date into slot 4 of the cached header parameters.
        /// The dd/MM/yyyy format gives the fifth day of the third month as 05/03 followed by the
        /// four-digit year.
        /// </summary>
        public void setHeaderPath()
        {
            DataManager.Instance.mCache.headerParams[4] = currentWardName + " (Due Date: " + string.Format("{0:dd/MM/yyyy}", curDueDate) +")";
        }

        string FilePrefix { get; set; }

		public int DomainId { get; set; }

        public bool PreviewMode { get; set; }

        /// <summary>
        /// Looks up one risk category by primary key among all stored categories. Returns null when
        /// none matches; SingleOrDefault throws if more than one row shares the key.
        /// </summary>
        public FunctionalRiskCategory GetRiskCategory(int fkFunctionalRiskCategoryId)
        {
            return DataManager.Instance.mDBManager.GetItems<FunctionalRiskCategory, long>().SingleOrDefault(x => x.pkFunctionalRiskCategoryId == fkFunctionalRiskCategoryId);
        }

        /// <summary>
        /// Ward percentage over all audited rooms and all six domains, compared with TagetScore.
        /// For example, actual points summing to 45 against 60 available give 75.00; with a target
        /// of 75, Pass becomes true and ScoreString becomes "75%". GetWardScores is called outside
        /// the try, so its exceptions, such as an empty WardAreas, reach the caller.
        /// </summary>
        public WardOverallScore GetWardOverallScore(decimal TagetScore)
        {
            WardOverallScore Result = new WardOverallScore();
            Result.Pass = false;
            Result.ScoreString = "N/A";

            var Scores = GetWardScores();

            try
            {
                // Sums across all six domain holders, so a domain with no points adds zero to both
                // sums.
                double TotalScore = Scores.Sum(x => x.TotalScore);

                // When every domain total is zero, 0/0 gives NaN and Score is stored as NaN.
                // Convert.ToDecimal then throws, the catch logs it, and the result keeps Pass
                // false and ScoreString "N/A".
                double Score = Math.Round((Scores.Sum(x => x.ActualScore) / TotalScore) * 100,2);

                Result.Score = Score;

                // The comparison is made in decimal and uses >=, so a score exactly equal to the
                // target passes.
                if(Convert.ToDecimal(Score) >= TagetScore)
                {
                    Result.Pass = true;
                }

                // Formats the rounded double with no extra digits: 75 gives "75%" and 66.67 gives
                // "66.67%".
                Result.ScoreString = $"{Score}%";

                return Result;
             }
            catch(Exception err)
            {
                DataManager.Instance.saveErrorLog(err.Message + err.StackTrace);
            }

            return Result;
        }

        /// <summary>
        /// Star rating for the ward, using only the rooms in the lowest-numbered functional risk
        /// category present (see GetWardScores). Any exception is logged and a default StarRating
        /// is returned; examples are an empty WardAreas, a null RiskCategory, or no threshold row
        /// for the category.
        /// </summary>
        public StarRating GetWardStarRating(FunctionalRiskCategory RiskCategory, IEnumerable<StarRatingThreshold> StarRatingThresholds)
        {
            StarRating Rating = new StarRating();

            try
            {
                // Passing true limits the sums to rooms sharing the smallest risk category id.
                var Scores = GetWardScores(true);

                double TotalScore = Scores.Sum(x => x.TotalScore);

                // Same rounding as GetWardOverallScore: actual 27 of 30 available gives 90.
                double Score = Math.Round((Scores.Sum(x => x.ActualScore) / TotalScore) * 100,2);

                // Returns null when no threshold row matches the category. The next comparison
                // then throws, and control falls into the catch.
                var Threshold = StarRatingThresholds.SingleOrDefault(x => x.fkFunctionalRiskCategoryId == RiskCategory.pkFunctionalRiskCategoryId);

                // Comparisons are strict, so a score equal to a threshold drops to the band below.
                // With StarThreshold_5 at 90 and StarThreshold_4 at 80, a score of 90 gives 4
                // stars and 90.01 gives 5. A NaN score fails every comparison and yields 1 star.
                if (Score > Convert.ToDouble(Threshold.StarThreshold_5))
                {
                    Rating = new StarRating(5, "5 Stars");
                }
                else if (Score > Convert.ToDouble(Threshold.StarThreshold_4))
                {
                    Rating = new StarRating(4, "4 Stars");
                }
                else if (Score > Convert.ToDouble(Threshold.StarThreshold_3))
                {
                    Rating = new StarRating(3, "3 Stars");
                }
                else if (Score > Convert.ToDouble(Threshold.StarThreshold_2))
                {
                    Rating = new StarRating(2, "2 Stars");
                }
                else
                {
                    Rating = new StarRating(1, "1 Star");
                }

                return Rating;
            }
            catch (Exception err)
            {
                DataManager.Instance.saveErrorLog(err.Message + err.StackTrace);
            }

            return Rating;
        }

        /// <summary>
        /// Sums actual and available points per domain across audited rooms. Six holders are
        /// created with fixed Ids and looked up by those exact strings, so the "Enviromental"
        /// spelling must be the same in both places. With HighestRiskOnly set, only rooms whose
        /// risk category id equals the smallest id present are included.
        /// </summary>
        public List<ScoresHolder> GetWardScores(bool HighestRiskOnly = false)
        {
            // The category ids are sorted ascending, so First() returns the smallest id. First()
            // throws InvalidOperationException when WardAreas is empty, and a null WardAreas
            // throws before that.
            var Ordered = WardAreas.Select(x => x.fkWardAreaFunctionalRiskCategoryId).Distinct().OrderBy(x => x);

            int HigherRisk = Ordered.First();

            List<ScoresHolder> Scores = new List<ScoresHolder>();            
            Scores.Add(new ScoresHolder("Domestic"));
            Scores.Add(new ScoresHolder("Estates"));
            Scores.Add(new ScoresHolder("Nursing"));
            Scores.Add(new ScoresHolder("Enviromental"));
            Scores.Add(new ScoresHolder("Porters"));
            Scores.Add(new ScoresHolder("Beds"));

            var Areas = WardAreas;

            if(HighestRiskOnly)
            {
                // ToList gives a separate filtered list, so WardAreas itself is left untouched.
                Areas = WardAreas.Where(x => x.fkWardAreaFunctionalRiskCategoryId == HigherRisk).ToList();
            }

            // Each room is processed on its own. If one fails, the error is logged and the loop
            // moves on, keeping any points already added from that room's earlier items.
            foreach (var WardArea in Areas)
            {
                try
                {
                    AreaAudited ar1 = DataManager.Instance.getAuditedAreaForWardAreaID(WardArea.pkWardAreaId, AuditType, SlotId);

                    //If area was skiped don't produce any scores
                    if (ar1 == null)
                        continue;
                    if (ar1.bSkiped)
                        continue;

                    // Domain-data items are excluded, the same filter getAreaReportTable uses.
                    // Items with disabled cells are still counted here.
                    foreach (var item in ar1.WardAreaData.Where(x => !x.IsDomainData))
                    {
                        // SingleOrDefault finds exactly one holder because the six Ids above are
                        // distinct; an Id typo would return null and throw on the next line.
                        var DomScore = Scores.SingleOrDefault(x => x.Id == "Domestic");
                        DomScore.ActualScore = DomScore.ActualScore + item.getDomesticActualScore();
                        DomScore.TotalScore = DomScore.TotalScore + item.getDomesticTotalScore();

                        var EstScore = Scores.SingleOrDefault(x => x.Id == "Estates");
                        EstScore.TotalScore = EstScore.TotalScore + item.getEstatesTotalScore();
                        EstScore.ActualScore = EstScore.ActualScore + item.getEstatesActualScore();

                        var NurScore = Scores.SingleOrDefault(x => x.Id == "Nursing");
                        NurScore.TotalScore = NurScore.TotalScore + item.getNursingTotalScore();
                        NurScore.ActualScore = NurScore.ActualScore + item.getNursingActualScore();

                        var EnvScore = Scores.SingleOrDefault(x => x.Id == "Enviromental");
                        EnvScore.TotalScore = EnvScore.TotalScore + item.getEnvironmentalTotalScore();
                        EnvScore.ActualScore = EnvScore.ActualScore + item.getEnvironmentalActualScore();

                        var PortScore = Scores.SingleOrDefault(x => x.Id == "Porters");
                        PortScore.TotalScore = PortScore.TotalScore + item.getPortersTotalScore();
                        PortScore.ActualScore = PortScore.ActualScore + item.getPortersActualScore();

                        var BedScore = Scores.SingleOrDefault(x => x.Id == "Beds");
                        BedScore.TotalScore = BedScore.TotalScore + item.getBedsTotalScore();
                        BedScore.ActualScore = BedScore.ActualScore + item.getBedsActualScore();
                    }
                }
                catch (Exception err)
                {
                    DataManager.Instance.saveErrorLog(err.Message + err.StackTrace);
                }
            }

            return Scores;
        }

		/// <summary>
		/// Renders one room as an HTML table. The table has a header row with the room name and
		/// domain column titles, then one row per enabled non-domain item. Each row holds the item
		/// title, ticked rectification actions, comments and photos, and a Pass or Fail cell per
		/// domain. As a side effect it adds every non-domain item's points to the class score
		/// fields, which getWardReportTables reads afterwards. Returns an empty string when the
		/// room has no audited record.
		/// </summary>
		string getAreaReportTable(WardArea curWardArea)
		{
            // Default room table with Domestic, Estates and Nursing columns. The variants below
            // are chosen by app flags, and {ROWS} and {ROOMNAME} are filled at the end.
            var Table = @"<style type=""text/css"">
				.tg  {border-collapse:collapse;border-spacing:0;border-color:#6c6c6c;}
				.tg td{font-family:Arial, sans-serif;font-size:14px;padding:20px 40px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#444;background-color:#F4F4F4;}
				.tg th{font-family:Arial, sans-serif;text-align: left;font-size:20px;font-weight:bold;padding:20px 20px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#449A39;background-color:#e7e7e7;}
				.tg .tg-szh5{font-size:26px}
				.tg .tg-i0ck{font-size:20px;background-color:#ffffff;color:#000000}
			</style>
			<table class=""tg"" style=""undefined;table-layout: fixed; width: 100%"">
			<colgroup>
			<col style=""width: 50%"">
			<col style=""width: 16%"">
			<col style=""width: 16%"">
			<col style=""width: 16%"">
			</colgroup>
			  <tr>
				<th class=""tg-031e"">{ROOMNAME}</th>
				<th class=""tg-031e"">"+ Localisation.LocalisationStrings["localisation_Domestic_key"] + @"</th>
				<th class=""tg-031e"">"+ Localisation.LocalisationStrings["localisation_Estates_key"] + @"</th>
				<th class=""tg-031e"">"+ Localisation.LocalisationStrings["localisation_Nursing_key"] + @"</th>
			  </tr>
			{ROWS}</table>";

            // Two-column layout with only a Domestic status column, used under
            // DomesticRectificationsOnly.
            var TUR = @"<style type=""text/css"">
				.tg  {border-collapse:collapse;border-spacing:0;border-color:#6c6c6c;}
				.tg td{font-family:Arial, sans-serif;font-size:14px;padding:20px 40px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#444;background-color:#F4F4F4;}
				.tg th{font-family:Arial, sans-serif;text-align: left;font-size:20px;font-weight:bold;padding:20px 20px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#449A39;background-color:#e7e7e7;}
				.tg .tg-szh5{font-size:26px}
				.tg .tg-i0ck{font-size:20px;background-color:#ffffff;color:#000000}
			</style>
			<table class=""tg"" style=""undefined;table-layout: fixed; width: 100%"">
			<colgroup>
			<col style=""width: 80%"">
			<col style=""width: 20%"">
			</colgroup>
			  <tr>
				<th class=""tg-031e"">{ROOMNAME}</th>
				<th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Domestic_key"] + @"</th>
			  </tr>
			{ROWS}</table>";

            // Two-column layout with only a Nursing status column, used under
            // NursingRectificationsOnly.
            var TNIR = @"<style type=""text/css"">
				.tg  {border-collapse:collapse;border-spacing:0;border-color:#6c6c6c;}
				.tg td{font-family:Arial, sans-serif;font-size:14px;padding:20px 40px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#444;background-color:#F4F4F4;}
				.tg th{font-family:Arial, sans-serif;text-align: left;font-size:20px;font-weight:bold;padding:20px 20px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#449A39;background-color:#e7e7e7;}
				.tg .tg-szh5{font-size:26px}
				.tg .tg-i0ck{font-size:20px;background-color:#ffffff;color:#000000}
			</style>
			<table class=""tg"" style=""undefined;table-layout: fixed; width: 100%"">
			<colgroup>
			<col style=""width: 80%"">
			<col style=""width: 20%"">
			</colgroup>
			  <tr>
				<th class=""tg-031e"">{ROOMNAME}</th>
				<th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Nursing_key"] + @"</th>
			  </tr>
			{ROWS}</table>";

            // Four domain columns; {FOURTHRECTNAME} is filled with the Environmental label when
            // IncludeEnvironmentalRectifications selects this layout.
            var STRICT = @"<style type=""text/css"">
				.tg  {border-collapse:collapse;border-spacing:0;border-color:#6c6c6c;}
				.tg td{font-family:Arial, sans-serif;font-size:14px;padding:20px 40px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#444;background-color:#F4F4F4;text-align: left;}
				.tg th{font-family:Arial, sans-serif;text-align: left;font-size:19px;font-weight:bold;padding:20px 20px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#449A39;background-color:#e7e7e7;}
				.tg .tg-szh5{font-size:26px}
				.tg .tg-i0ck{font-size:20px;background-color:#ffffff;color:#000000}
			</style>
			<table class=""tg"" style=""undefined;table-layout: fixed; width: 100%"">
			<colgroup>
			<col style=""width: 39%"">
			<col style=""width: 15%"">
			<col style=""width: 14%"">
			<col style=""width: 14%"">
			<col style=""width: 21.2%"">
			</colgroup>
			  <tr>
				<th class=""tg-031e"">{ROOMNAME}</th>
				<th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Domestic_key"] + @"</th>
				<th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Estates_key"] + @"</th>
				<th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Nursing_key"] + @"</th>
				<th class=""tg-031e"">{FOURTHRECTNAME}</th>
			  </tr>
			{ROWS}</table>";

			// Seven columns, the title plus all six domains, used under SixRectifications.
			var STRICTFIVE = @"<style type=""text/css"">
				.tg  {border-collapse:collapse;border-spacing:0;border-color:#6c6c6c;}
				.tg td{font-family:Arial, sans-serif;font-size:14px;padding:20px 40px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#444;background-color:#F4F4F4;text-align: left;}
				.tg th{font-family:Arial, sans-serif;text-align: left;font-size:19px;font-weight:bold;padding:20px 20px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#449A39;background-color:#e7e7e7;}
				.tg .tg-szh5{font-size:26px}
				.tg .tg-i0ck{font-size:20px;background-color:#ffffff;color:#000000}
			</style>
			<table class=""tg"" style=""undefined;table-layout: fixed; width: 100%"">
			<colgroup>
			<col style=""width: 15%"">
			<col style=""width: 10%"">
			<col style=""width: 10%"">
			<col style=""width: 10%"">
			<col style=""width: 10%"">
			<col style=""width: 10%"">
            <col style=""width: 10%"">
            </colgroup>
			  <tr>
				<th class=""tg-031e"">{ROOMNAME}</th>
				<th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Domestic_key"] + @"</th>
				<th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Estates_key"] + @"</th>
				<th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Nursing_key"] + @"</th>
				<th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Environmental_key"] + @"</th>
                <th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Porters_key"] + @"</th>
                <th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Beds_key"] + @"</th>
</tr>
			{ROWS}</table>";

			// Six columns, the title plus every domain except Beds, used under FiveRectifications.
			var STRICTFIVEEE = @"<style type=""text/css"">
				.tg  {border-collapse:collapse;border-spacing:0;border-color:#6c6c6c;}
				.tg td{font-family:Arial, sans-serif;font-size:14px;padding:20px 40px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#444;background-color:#F4F4F4;text-align: left;}
				.tg th{font-family:Arial, sans-serif;text-align: left;font-size:19px;font-weight:bold;padding:20px 20px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#449A39;background-color:#e7e7e7;}
				.tg .tg-szh5{font-size:26px}
				.tg .tg-i0ck{font-size:20px;background-color:#ffffff;color:#000000}
			</style>
			<table class=""tg"" style=""undefined;table-layout: fixed; width: 100%"">
			<colgroup>
			<col style=""width: 39%"">
			<col style=""width: 13%"">
			<col style=""width: 13%"">
			<col style=""width: 13%"">
			<col style=""width: 13%"">
            </colgroup>
			  <tr>
				<th class=""tg-031e"">{ROOMNAME}</th>
				<th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Domestic_key"] + @"</th>
				<th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Estates_key"] + @"</th>
				<th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Nursing_key"] + @"</th>
				<th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Environmental_key"] + @"</th>
                <th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Porters_key"] + @"</th></tr>
			{ROWS}</table>";

			// Title plus Domestic and Estates, used under HideNurcingRectifigations.
			var STRICTThree = @"<style type=""text/css"">
				.tg  {border-collapse:collapse;border-spacing:0;border-color:#6c6c6c;}
				.tg td{font-family:Arial, sans-serif;font-size:14px;padding:20px 40px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#444;background-color:#F4F4F4;}
				.tg th{font-family:Arial, sans-serif;text-align: left;font-size:20px;font-weight:bold;padding:20px 20px;border-style:solid;border-width:0px;overflow:hidden;word-break:normal;border-color:#6c6c6c;color:#449A39;background-color:#e7e7e7;}
				.tg .tg-szh5{font-size:26px}
				.tg .tg-i0ck{font-size:20px;background-color:#ffffff;color:#000000}
			</style>
			<table class=""tg"" style=""undefined;table-layout: fixed; width: 100%"">
			<colgroup>
			<col style=""width: 50%"">
			<col style=""width: 25%"">
			<col style=""width: 25%"">
			</colgroup>
			  <tr>
				<th class=""tg-031e"">{ROOMNAME}</th>
				<th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Domestic_key"] + @"</th>
				<th class=""tg-031e"">" + Localisation.LocalisationStrings["localisation_Estates_key"] + @"</th>
			  </tr>
			{ROWS}</table>";

			// The flags are checked in sequence and each match overwrites Table, so when several
			// are set the last match wins. The order of precedence is FiveRectifications, then
			// SixRectifications, IncludeEnvironmentalRectifications, HideNurcingRectifigations,
			// NursingRectificationsOnly and DomesticRectificationsOnly. getWardReportTables picks
			// its summary template in the same order.
			if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.DomesticRectificationsOnly))
			{
				Table = TUR;
			}

			if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.NursingRectificationsOnly))
			{
				Table = TNIR;
			}

			if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.HideNurcingRectifigations))
			{
				Table = STRICTThree;
			}

			if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.IncludeEnvironmentalRectifications))
			{
				Table = STRICT.Replace("{FOURTHRECTNAME}", Localisation.LocalisationStrings["localisation_Environmental_key"]);
            }

            if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.SixRectifications))
			{
				Table = STRICTFIVE;
			}

            if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.FiveRectifications))
            {
                Table = STRICTFIVEEE;
            }

			// Swaps the signature template field on the instance as a side effect of rendering a
			// room. getWardReportTables reads Table3 only after its room loop, so the swap takes
			// effect only if at least one room reached this line.
			if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.WalesSignOff))
			{
				Table3 = Table3_1;
			}

			var areaAudited = DataManager.Instance.getAuditedAreaForWardAreaID(curWardArea.pkWardAreaId, AuditType, SlotId);

            // Returning here, before the scoring loop, means a room with no audited record adds no
            // points.
            if (areaAudited == null)
                return "";

			// A skipped room gets a single row: the HTML-encoded reason in the title cell,
			// followed by empty cells. It adds no points because it returns before the scoring
			// loop. The number of empty cells follows the flags: two, plus one unless nursing is
			// hidden, plus one for Environmental, three more for SixRectifications and two more
			// for FiveRectifications.
			if (areaAudited.bSkiped)
			{
				string Text3 = "";
				
				Text3 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", "</br><b>Area not audited, reason:</b></br>" + WebUtility.HtmlEncode(areaAudited.SkippedReason) + "</br></br>");
				Text3 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", "");
				Text3 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", "");
				if (!DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.HideNurcingRectifigations))
				{
					Text3 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", "");
				}

				if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.IncludeEnvironmentalRectifications))
				{
					Text3 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", "");
				}

				if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.SixRectifications))
				{
					Text3 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", "");
					Text3 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", "");
					Text3 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", "");
				}

                if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.FiveRectifications))
                {
                    Text3 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", "");
                    Text3 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", "");

                }


                // The room name and room code are joined with a space and HTML-encoded before
                // going into the header cell.
                return Table.Replace("{ROWS}", Text3).Replace("{ROOMNAME}", WebUtility.HtmlEncode(curWardArea.areaName + " " + curWardArea.roomCode)) + Break3;
			}

			var someText = "";

			// indx walks AreaElements in step with the non-domain items, pairing the n-th
			// non-domain WardAreaData with AreaElements[n]. It is advanced for disabled items too,
			// so the pairing holds after a skipped row.
			int indx = 0;

			foreach (var item in areaAudited.WardAreaData.Where(x => !x.IsDomainData))
			{
				// Points are added before the enabled check, so an item with a disabled cell still
				// counts toward the totals even though it gets no row.
				DomesticActualScore += item.getDomesticActualScore();
				DomesticTotalScore += item.getDomesticTotalScore();
				EstatesTotalScore += item.getEstatesTotalScore();
				EstatesActualScore += item.getEstatesActualScore();
				NursingActualScore += item.getNursingActualScore();
				NursingTotalScore += item.getNursingTotalScore();
				EnvironmentalActualScore += item.getEnvironmentalActualScore();
				EnvironmentalTotalScore += item.getEnvironmentalTotalScore();
                PortersActualScore += item.getPortersActualScore();
                PortersTotalScore += item.getPortersTotalScore();
                BedsActualScore += item.getBedsActualScore();
                BedsTotalScore += item.getBedsTotalScore();

				string sometext2 = "";

				// A disabled cell produces no row. Incrementing indx before continue keeps the
				// next item aligned with its element.
				if (!item.bEnabledCell)
				{
					indx++;
					continue;
				}

                string currentTitle = item.strTitle;
				string DomesticView = "";
				string EstatesView = "";
				string NursingView = "";
				string EnvironmentalView = "";
                string PortersView = "";
                string BedsView = "";

                int Dind = 0;
				int Eind = 0;
				int Nind = 0;
                int Ei2 = 0;
                int PInd = 0;
                int BInd = 0;

				// If there are fewer elements than items, no actions are listed for this item, but
				// its row is still rendered.
				if (curWardArea.AreaElements.Length > indx)
				{
					// Each domain has its own counter that advances only on actions of that
					// domain's type, so the k-th type "1" action is matched with the Domestic
					// btnCheckBoxes[k]. For example, actions of types 1, 2, 1 give Domestic
					// indexes 0 and 1 and Estates index 0. Each ticked box adds its action title
					// on a new line.
					foreach (var action in curWardArea.AreaElements[indx].Element.Action)
					{
						// When IsDomestic is 1, Domestic actions are not listed and the Domestic
						// status cell is blanked further down; the other domains follow the same
						// rule with their own flag.
						if (action.fkActionTypeId == "1" && item.IsDomestic == 0)
						{
							if (item.mDomesticData != null && item.mDomesticData.btnCheckBoxes.Count > Dind && item.mDomesticData.btnCheckBoxes[Dind])
							{
								DomesticView += @"</br>" + action.ActionTitle;
							}
							Dind++;
						}

						if (action.fkActionTypeId == "2" && item.IsEstates == 0)
						{
							// Estates comments are stored per action and indexed by Eind, so
							// strEstatesComments runs parallel to the Estates checkboxes. A
							// missing or null entry throws, is logged and reported, and the action
							// title stays without a comment.
							if (item.mEstatesData != null && item.mEstatesData.btnCheckBoxes.Count > Eind && item.mEstatesData != null && item.mEstatesData.btnCheckBoxes[Eind])
							{
								EstatesView += @"</br>" + action.ActionTitle;

								try
								{
									if (item.strEstatesComments[Eind].Length > 0)
									{
										EstatesView += @" - " + WebUtility.HtmlEncode(item.strEstatesComments[Eind]);
									}
								}
								catch (Exception err)
								{
                                    DataManager.Instance.saveErrorLog(err.Message + err.StackTrace);
                                    DataManager.Instance.ReportInsights(err);
								}
							}
							Eind++;
						}

						if (action.fkActionTypeId == "3" && item.IsNursing == 0)
						{
							if (item.mNursingData != null && item.mNursingData.btnCheckBoxes.Count > Nind && item.mNursingData.btnCheckBoxes[Nind])
							{
								NursingView += @"</br>" + action.ActionTitle;
							}
							Nind++;
						}

						if (action.fkActionTypeId == "4" && item.IsEnvironmental == 0)
						{
							if (item.mEnvironmentalData != null && item.mEnvironmentalData.btnCheckBoxes.Count > Ei2 && item.mEnvironmentalData.btnCheckBoxes[Ei2])
							{
								EnvironmentalView += @"</br>" + action.ActionTitle;
							}
							Ei2++;
						}

                        if (action.fkActionTypeId == "5" && item.IsPorters == 0)
                        {
                            if (item.mPortersData != null && item.mPortersData.btnCheckBoxes.Count > PInd && item.mPortersData.btnCheckBoxes[PInd])
                            {
                                PortersView += @"</br>" + action.ActionTitle;
                            }
                            PInd++;
                        }

                        if (action.fkActionTypeId == "6" && item.IsBeds == 0)
                        {
                            if (item.mBedsData != null && item.mBedsData.btnCheckBoxes.Count > BInd && item.mBedsData.btnCheckBoxes[BInd])
                            {
                                BedsView += @"</br>" + action.ActionTitle;
                            }
                            BInd++;
                        }
                    }
				}

				// The heading is prepended only when at least one action was ticked. The free-text
				// comment is HTML-encoded and appended after the list.
				if (!string.IsNullOrEmpty(DomesticView))
				{
					DomesticView = "</br></br><b>" + Localisation.LocalisationStrings["localisation_Domestic_key"] + " Rectifications</b>" + DomesticView;

					try
					{
						if (!string.IsNullOrEmpty(item.strDomesticComments))
						{
							DomesticView += @"</br>" + WebUtility.HtmlEncode(item.strDomesticComments);
						}
					}
					catch (Exception err)
					{
                        DataManager.Instance.saveErrorLog(err.Message + err.StackTrace);
                        DataManager.Instance.ReportInsights(err);
					}
				}

                // Same pattern for Nursing: a heading only when something was ticked, then the
                // encoded comment.
                if (!string.IsNullOrEmpty(NursingView))
                {
                    NursingView = "</br></br><b>"+ Localisation.LocalisationStrings["localisation_Nursing_key"] + " Rectifications</b>" + NursingView;

                    try
                    {
                        if (!string.IsNullOrEmpty(item.strNursingComments))
                        {
                            NursingView += @"</br>" + WebUtility.HtmlEncode(item.strNursingComments);
                        }
                    }
					catch (Exception err)
					{
                        DataManager.Instance.saveErrorLog(err.Message + err.StackTrace);
                        DataManager.Instance.ReportInsights(err);
					}
				}

				// The Environmental, Porters and Beds headings use string.Format to combine the
				// localised name with the word Rectifications; the result is the same as the
				// concatenation used for Domestic and Nursing.
				if (!string.IsNullOrEmpty(EnvironmentalView))
				{
					EnvironmentalView = "</br></br><b>" + string.Format("{0} Rectifications", Localisation.LocalisationStrings["localisation_Environmental_key"]) + "</b>" + EnvironmentalView;

					try
					{
						if (!string.IsNullOrEmpty(item.strEnvironmentalComments))
						{
							EnvironmentalView += @"</br>" + WebUtility.HtmlEncode(item.strEnvironmentalComments);
						}
					}
					catch (Exception err)
					{
                        DataManager.Instance.saveErrorLog(err.Message + err.StackTrace);
                        DataManager.Instance.ReportInsights(err);
					}
				}

                if (!string.IsNullOrEmpty(PortersView))
                {
                    PortersView = "</br></br><b>" + string.Format("{0} Rectifications", Localisation.LocalisationStrings["localisation_Porters_key"]) + "</b>" + PortersView;

                    try
                    {
                        if (!string.IsNullOrEmpty(item.strPortersComments))
                        {
                            PortersView += @"</br>" + WebUtility.HtmlEncode(item.strPortersComments);
                        }
                    }
					catch (Exception err)
					{
                        DataManager.Instance.saveErrorLog(err.Message + err.StackTrace);
                        DataManager.Instance.ReportInsights(err);
					}
				}

                if (!string.IsNullOrEmpty(BedsView))
                {
                    BedsView = "</br></br><b>" + string.Format("{0} Rectifications", Localisation.LocalisationStrings["localisation_Beds_key"]) + "</b>" + BedsView;

                    try
                    {
                        if (!string.IsNullOrEmpty(item.strBedsComments))
                        {
                            BedsView += @"</br>" + WebUtility.HtmlEncode(item.strBedsComments);
                        }
                    }
					catch (Exception err)
					{
                        DataManager.Instance.saveErrorLog(err.Message + err.StackTrace);
                        DataManager.Instance.ReportInsights(err);
					}
				}

				// Estates gets a heading but no single trailing comment, because its comments were
				// attached to each action above.
				if (!string.IsNullOrEmpty(EstatesView))
				{
					EstatesView = "</br></br><b>"+ Localisation.LocalisationStrings["localisation_Estates_key"] + " Rectifications</b>" + EstatesView;
				}

				// Every embedded photo gets these same pixel dimensions, whatever its source size.
				int photoHeight = 320;
				int photoWidth = 460;

				//Load Domestic Image
				if (item.imgDomestic != null && item.imgDomestic.Any())
				{
					// Photo entries are GUID strings of stored image evidence, and each is
					// embedded as a base64 data URI after the domain's rectification text.
					// Guid.Parse throws on a malformed id, and a missing evidence record throws
					// when Data is read. Neither is caught here, so the whole room fails and
					// getWardReportTables prints its error line in place of this table. Photos
					// appear even without a domain heading when nothing was ticked.
					foreach (var photo in item.imgDomestic)
					{
						if (!string.IsNullOrEmpty(photo))
						{
							Guid eviImgId = Guid.Parse(photo);
							var eviImg = DataManager.Instance.GetImageEvidence(eviImgId);

							DomesticView += @"</br></br><img src=""" + string.Format("{0}{1}", "data:image/png;base64, ", eviImg.Data) + @"""height=""" + photoHeight.ToString(
								) + @""" width=""" + photoWidth.ToString() + @""">";
						}
					}
				}

				//Load Estates Image
				if (item.imgEstates != null && item.imgEstates.Any())
				{
					foreach (var photo in item.imgEstates)
					{
						if (!string.IsNullOrEmpty(photo))
						{
							Guid eviImgId = Guid.Parse(photo);

							var eviImg = DataManager.Instance.GetImageEvidence(eviImgId);

							EstatesView += @"</br></br><img src=""" + string.Format("{0}{1}", "data:image/png;base64, ", eviImg.Data) + @"""height=""" + photoHeight.ToString(
								) + @""" width=""" + photoWidth.ToString() + @""">";
						}
					}
				}

				//Load Nursing Image
				if (item.imgNursing != null && item.imgNursing.Any())
				{
					foreach (var photo in item.imgNursing)
					{
						if (!string.IsNullOrEmpty(photo))
						{
							Guid eviImgId = Guid.Parse(photo);
							var eviImg = DataManager.Instance.GetImageEvidence(eviImgId);

							NursingView += @"</br></br><img src=""" + string.Format("{0}{1}", "data:image/png;base64, ", eviImg.Data) + @"""height=""" + photoHeight.ToString(
								) + @""" width=""" + photoWidth.ToString() + @""">";
						}
					}
				}

				//Load Environmental Image
				if (item.imgEnvironmental != null && item.imgEnvironmental.Any())
				{
					foreach (var photo in item.imgEnvironmental)
					{
						if (!string.IsNullOrEmpty(photo))
						{
							Guid eviImgId = Guid.Parse(photo);
							var eviImg = DataManager.Instance.GetImageEvidence(eviImgId);

							EnvironmentalView += @"</br></br><img src=""" + string.Format("{0}{1}", "data:image/png;base64, ", eviImg.Data) + @"""height=""" + photoHeight.ToString(
								) + @""" width=""" + photoWidth.ToString() + @""">";
						}
					}
				}

                //Load Porters Image
                if (item.imgPorters != null && item.imgPorters.Any())
                {
                    foreach (var photo in item.imgPorters)
                    {
                        if (!string.IsNullOrEmpty(photo))
                        {
                            Guid eviImgId = Guid.Parse(photo);
                            var eviImg = DataManager.Instance.GetImageEvidence(eviImgId);

                            PortersView += @"</br></br><img src=""" + string.Format("{0}{1}", "data:image/png;base64, ", eviImg.Data) + @"""height=""" + photoHeight.ToString(
                                ) + @""" width=""" + photoWidth.ToString() + @""">";
                        }
                    }
                }

                //Load Bed Image
                if (item.imgBeds != null && item.imgBeds.Any())
                {
                    foreach (var photo in item.imgBeds)
                    {
                        if (!string.IsNullOrEmpty(photo))
                        {
                            Guid eviImgId = Guid.Parse(photo);
                            var eviImg = DataManager.Instance.GetImageEvidence(eviImgId);

                            BedsView += @"</br></br><img src=""" + string.Format("{0}{1}", "data:image/png;base64, ", eviImg.Data) + @"""height=""" + photoHeight.ToString(
                                ) + @""" width=""" + photoWidth.ToString() + @""">";
                        }
                    }
                }

                // The title cell holds the item title followed by each domain block in the fixed
                // order Domestic, Estates, Nursing, Environmental, Porters, Beds, whatever columns
                // the table shows.
                currentTitle = currentTitle + DomesticView + EstatesView + NursingView + EnvironmentalView + PortersView + BedsView;

                // Counts "</br>" in the title cell. For example, two ticked Domestic actions plus
                // a comment give 2 for the heading, 1 per action and 1 for the comment: 5.
                int NumberOfLineBreaks = Regex.Matches(currentTitle, "</br>").Count;

                // The expanded flag marks a failure. ToString gives "True" or "False", which are
                // mapped below to "Fail" or "Pass", each preceded by two tab characters.
                string currentCellDomestic = item.bDomesticExpanted.ToString();
				string currentCellEstates = item.bEstatesExpanted.ToString();
				string currentCellNursing = item.bNursingExpanted.ToString();
				string currentCellEnvironmental = item.bEnvironmentalExpanted.ToString();
                string currentCellPorters = item.bPortersExpanted.ToString();
                string currentCellBeds = item.bBedsExpanted.ToString();

				// A value of 1 blanks the cell. Replace on an empty string leaves it empty, so the
				// cell shows only the padding breaks.
				if (item.IsEstates == 1)
					currentCellEstates = "";
				if (item.IsDomestic == 1)
					currentCellDomestic = "";
				if (item.IsNursing == 1)
					currentCellNursing = "";
				if (item.IsEnvironmental == 1)
					currentCellEnvironmental = "";
                if (item.IsPorters == 1)
                    currentCellPorters = "";
                if (item.IsBeds == 1)
                    currentCellBeds = "";

                currentCellDomestic = currentCellDomestic.Replace("True", "		Fail").Replace("False", "		Pass");
				currentCellEstates = currentCellEstates.Replace("True", "		Fail").Replace("False", "		Pass");
				currentCellNursing = currentCellNursing.Replace("True", "		Fail").Replace("False", "		Pass");
				currentCellEnvironmental = currentCellEnvironmental.Replace("True", "		Fail").Replace("False", "		Pass");
                currentCellPorters = currentCellPorters.Replace("True", "		Fail").Replace("False", "		Pass");
                currentCellBeds = currentCellBeds.Replace("True", "		Fail").Replace("False", "		Pass");

                // Appends to every status cell as many breaks as the title cell holds, so the
                // status cells carry the same number of lines as the title. With five breaks, a
                // passing cell becomes the Pass text followed by five "</br>".
                for (int i = 0; i < NumberOfLineBreaks; i++)
				{
					currentCellDomestic += "</br>";
					currentCellEstates += "</br>";
					currentCellNursing += "</br>";
					currentCellEnvironmental += "</br>";
                    currentCellPorters += "</br>";
                    currentCellBeds += "</br>";
                }

				// The cells emitted must match the header columns chosen above, in count and
				// order. Nursing-only emits the title plus Nursing; Six emits six domain cells;
				// Five emits five. Domestic-only stops after the title and Domestic. Otherwise
				// Estates is added, then Nursing unless hidden, then Environmental when included.
				// Any change to a header template needs the matching change here.
				sometext2 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", currentTitle);

				// Under NursingRectificationsOnly the second cell carries the Nursing status
				// instead of Domestic, matching the single Nursing column of that layout.
				if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.NursingRectificationsOnly))
				{
					sometext2 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", currentCellNursing);
				}
				else
				{
					sometext2 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", currentCellDomestic);
				}

				if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.SixRectifications) && !DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.NursingRectificationsOnly))
				{
					sometext2 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", currentCellEstates);
					sometext2 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", currentCellNursing);
					 sometext2 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", currentCellEnvironmental);
                    sometext2 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", currentCellPorters);
                    sometext2 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", currentCellBeds);
                }
                else if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.FiveRectifications) && !DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.NursingRectificationsOnly))
                {
                    sometext2 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", currentCellEstates);
                    sometext2 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", currentCellNursing);
                    sometext2 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", currentCellEnvironmental);
                    sometext2 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", currentCellPorters);
                }
                else if (!DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.DomesticRectificationsOnly) && !DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.NursingRectificationsOnly))
				{
					sometext2 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", currentCellEstates);
					if (!DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.HideNurcingRectifigations))
					{
						sometext2 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", currentCellNursing);
					}

					if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.IncludeEnvironmentalRectifications))
					{
						sometext2 += "<td class=\"tg-031e\">{TITLE}</td>".Replace("{TITLE}", currentCellEnvironmental);
					}
				}

				// Newlines only make the HTML source readable; they do not affect the rendering.
				sometext2 = "<tr>\n" + sometext2 + "</tr>\n";

				someText += sometext2;
				indx++;
			}

			// Wraps the collected rows in the chosen template, with the room name and code joined
			// by a space and HTML-encoded.
			someText = Table.Replace("{ROWS}", someText).Replace("{ROOMNAME}", WebUtility.HtmlEncode(curWardArea.areaName + " " + curWardArea.roomCode));

			return someText + Break3;
		}

		/// <summary>
		/// Returns the full report HTML, or an error message string when saving fails. inputImages
		/// holds signature image ids by position: 0 to 2 for the first three signers, 3 for peer
		/// review and 4 for public involvement. Entries 0 to 2 must exist and be non-null; 3 and 4
		/// are read only when the matching sign-off parameter is "Yes". targetScore is a percentage
		/// used for colouring.
		/// </summary>
		public string getWardReportTables(List<string> inputImages, decimal targetScore)
		{
			FilePrefix = IsAndroid ? "file://" : string.Empty;

			// Same flag precedence as in getAreaReportTable: later matches overwrite Table1, so
			// FiveRectifications wins when several flags are set. The chosen template stays on the
			// field.
			if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.DomesticRectificationsOnly))
			{
				Table1 = Table1Quatalin;
			}

			if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.NursingRectificationsOnly))
			{
				Table1 = Table1NursingOnly;
			}

			if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.HideNurcingRectifigations))
			{
				Table1 = TableNoNurcing;
			}

			if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.IncludeEnvironmentalRectifications))
			{
				Table1 = TableEnvironmental;
			}

			if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.SixRectifications))
			{
				Table1 = TableFiveRect;
			}

			if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.FiveRectifications))
			{
				Table1 = TableFiveSERect;
			}

            // This reset is needed because getAreaReportTable adds with +=. Without it, a second
            // call on the same instance would double every total.
            DomesticActualScore = DomesticTotalScore = EstatesActualScore = EstatesTotalScore = NursingTotalScore = NursingActualScore = EnvironmentalTotalScore = EnvironmentalActualScore = BedsActualScore = BedsTotalScore = PortersActualScore = PortersTotalScore = 0;

            string someText = "";

            var functionalRiskCategories = DataManager.Instance.mDBManager.GetItems<FunctionalRiskCategory, long>();

			// Records which categories already have a heading. Rooms are sorted by category id, so
			// each heading comes before all of its rooms.
			List<int> styledAreas = new List<int>();

			//Grouping Rooms by Functional Risk Category
			foreach (var curArea in WardAreas.OrderBy(x => x.fkWardAreaFunctionalRiskCategoryId))
			{
				try
				{
					// If the category lookup returns null, reading typeDescription throws. The
					// catch then writes an error line for the room and skips its table, and the
					// category is not recorded, so the next room of that category tries the
					// heading again. SingleOrDefault also throws when two categories share an id.
					if (!styledAreas.Exists(x => x == curArea.fkWardAreaFunctionalRiskCategoryId))
					{
						var riskCat = functionalRiskCategories.SingleOrDefault(x => x.pkFunctionalRiskCategoryId == curArea.fkWardAreaFunctionalRiskCategoryId);
						someText += string.Format("<table class=\"tg\" style=\"undefined;table-layout: fixed; width: 100%\">" +
							"<colgroup><col style=\"width: 100%\"></colgroup>" +
							"<tr><th class=\"tg-031e\">Functional Risk Category: {0}</th></tr>",
								riskCat.typeDescription);
						styledAreas.Add(curArea.fkWardAreaFunctionalRiskCategoryId);
					}

					someText += getAreaReportTable(curArea);
				}
				catch (Exception)
				{
					// The room name is encoded here so it cannot break the surrounding markup. The
					// points already added by a failed room stay in the totals.
					someText += string.Format("<br/><br/> Error while generating Report for Room {0} <br/><br/>", WebUtility.HtmlEncode(curArea.areaName));
				}
			}

			// Preview builds a throwaway report. Scores holds actual and available pairs in the
			// order Domestic, Estates, Nursing, Environmental, Porters, Beds, and the auditor and
			// time fields get placeholder values.
			if (PreviewMode)
			{
                mReport = new WardReport();
                mReport.Scores = new double[]
				{
					DomesticActualScore, DomesticTotalScore, EstatesActualScore,
					EstatesTotalScore, NursingActualScore, NursingTotalScore, EnvironmentalActualScore, EnvironmentalTotalScore, PortersActualScore, PortersTotalScore, BedsActualScore, BedsTotalScore
				};
				mReport.AuditorName = "*Preview*";
				mReport.AuditTime = "N/A";
				mReport.AuditDate = "N/A";
			}

			// Writes the same ordered Scores array into mReport and saves it; this assumes mReport
			// was set by SetupData or by the preview branch above. A failed save stops rendering
			// and returns the message string instead of HTML.
			if (!ReadOnly)
			{
				mReport.Scores = new double[]
				{
					DomesticActualScore, DomesticTotalScore, EstatesActualScore,
					EstatesTotalScore, NursingActualScore, NursingTotalScore, EnvironmentalActualScore, EnvironmentalTotalScore, PortersActualScore, PortersTotalScore, BedsActualScore, BedsTotalScore
				};
				if (!DataManager.Instance.SaveCurrentWardReport(curWardID, AuditType, SlotId, mReport))
				{
					return string.Format("Ops! Could not save! Full error description was saved at the Application Logs");
				}
				else
				{
					// Marks in the shared cache that a ward audit was saved during this session.
					DataManager.Instance.mCache.newWardAudited = true;
				}
			}

			// Site text from header slot 3 with its "Site: " prefix removed; "Site: X" becomes
			// "X".
			string Boulds = DataManager.Instance.mCache.headerParams[3].Replace("Site: ", "");

			double CurDomesticScore;
			double CurEstatesScore;
			double CurNursingScore;
            double CurEnvironmentalScore;
            double CurPortersScore;
            double CurBedsScore;

            // This must run after the room loop, because it reads the accumulated fields, and
            // before the grey overrides below, which replace colours it sets.
            setScoresAndColors(out CurDomesticScore, out CurEstatesScore, out CurNursingScore, out CurEnvironmentalScore, out CurPortersScore, out CurBedsScore, targetScore);

			// Fills the selected summary template step by step. Each domain gets its actual and
			// available points as raw numbers, then either N/A or a percentage.
			string secondTable = Table1.Replace("{INPUT1}", mReport.AuditorName);
			secondTable = secondTable.Replace("{INPUT2}", mReport.AuditDate);
			secondTable = secondTable.Replace("{INPUT3}", mReport.AuditTime);
			secondTable = secondTable.Replace("{INPUT4}", Boulds);
			secondTable = secondTable.Replace("{INPUT7}", DomesticActualScore.ToString());
			secondTable = secondTable.Replace("{INPUT9}", DomesticTotalScore.ToString());

			// When both values are zero the domain has no points at all: it shows N/A and turns
			// grey, replacing the green that setScoresAndColors gives a 0/0 ratio. Otherwise the
			// ratio is formatted with P2, so 0.8 shows as 80.00 with the current culture's percent
			// sign.
			if (DomesticTotalScore == 0 && DomesticActualScore == 0)
			{
				secondTable = secondTable.Replace("{INPUT5}", "N/A");
				DomesticColor = "#bdbdbd";
			}
			else
			{
				secondTable = secondTable.Replace("{INPUT5}", string.Format("{0:P2}", CurDomesticScore));
			}

			secondTable = secondTable.Replace("{INPUT8}", EstatesActualScore.ToString());
			secondTable = secondTable.Replace("{INPUT10}", EstatesTotalScore.ToString());

			// Same rule as Domestic for Estates: no points gives N/A and grey, otherwise a P2
			// percentage.
			if (EstatesTotalScore == 0 && EstatesActualScore == 0)
			{
				secondTable = secondTable.Replace("{INPUT6}", "N/A");
				EstatesColor = "#bdbdbd";
			}
			else
			{
				secondTable = secondTable.Replace("{INPUT6}", string.Format("{0:P2}", CurEstatesScore));
			}

			secondTable = secondTable.Replace("{INPUT12}", NursingActualScore.ToString());
			secondTable = secondTable.Replace("{INPUT13}", NursingTotalScore.ToString());

			// Nursing checks actual before total, but the result is the same as the other domains:
			// both zero gives N/A and grey.
			if (NursingActualScore == 0 && NursingTotalScore == 0)
			{
				secondTable = secondTable.Replace("{INPUT11}", "N/A");
				NursingColor = "#bdbdbd";
			}
			else
			{
				secondTable = secondTable.Replace("{INPUT11}", string.Format("{0:P2}", CurNursingScore));
			}

			secondTable = secondTable.Replace("{INPUT14}", EnvironmentalActualScore.ToString());
			secondTable = secondTable.Replace("{INPUT15}", EnvironmentalTotalScore.ToString());

			if (EnvironmentalTotalScore == 0 && EnvironmentalActualScore == 0)
			{
				secondTable = secondTable.Replace("{INPUT16}", "N/A");
				EnvironmentalColor = "#bdbdbd";
			}
			else
			{
				secondTable = secondTable.Replace("{INPUT16}", string.Format("{0:P2}", CurEnvironmentalScore));
			}

            secondTable = secondTable.Replace("{INPUT17}", PortersActualScore.ToString());
            secondTable = secondTable.Replace("{INPUT18}", PortersTotalScore.ToString());

            if (PortersActualScore == 0 && PortersTotalScore == 0)
            {
                secondTable = secondTable.Replace("{INPUT19}", "N/A");
                PortersColor = "#bdbdbd";
            }
            else
            {
                secondTable = secondTable.Replace("{INPUT19}", string.Format("{0:P2}", CurPortersScore));
            }

            secondTable = secondTable.Replace("{INPUT20}", BedsActualScore.ToString());
            secondTable = secondTable.Replace("{INPUT21}", BedsTotalScore.ToString());

            if (BedsActualScore == 0 && BedsTotalScore == 0)
            {
                secondTable = secondTable.Replace("{INPUT22}", "N/A");
                BedsColor = "#bdbdbd";
            }
            else
            {
                secondTable = secondTable.Replace("{INPUT22}", string.Format("{0:P2}", CurBedsScore));
            }

            // The colours are final only here, after the grey overrides, so Style is filled last.
            string secondRow = Style.Replace("{DOMCOLOR}", DomesticColor).Replace("{ESTCOLOR}", EstatesColor).Replace("{NURCOLOR}", NursingColor).Replace("{ENVCOLOR}", EnvironmentalColor).Replace("{PORTCOLOR}", PortersColor).Replace("{BEDCOLOR}", BedsColor);

			// Preview output stops before the signature table and skips the sign-off lookups.
			if (PreviewMode)
			{
				return secondRow + secondTable + Break3 + someText;
			}

			string ForthTable = "";

			// IxrotroSignOff takes Table4. Otherwise Table3 is used, which room rendering may
			// already have swapped for Table3_1.
			if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.IxrotroSignOff))
			{
				ForthTable = Table4;
			}
			else
			{
				ForthTable = Table3;
			}

			// The sign-off users are read once per render, so header changes in the database show
			// up on the next call.
			var curSignOffUsers = GetSignOfUsers().
					ToList();

			// Each sign-off user with Id 1 to 5 replaces its default English label by exact text,
			// and other Ids are ignored. A label absent from the chosen template, such as
			// Management Representative in Table3_1, is left alone.
			foreach (var user in curSignOffUsers)
			{
				switch (user.Id)
				{
					case 1:
						ForthTable = ForthTable.Replace("Service User", user.Header);
						break;
					case 2:
						ForthTable = ForthTable.Replace("Cleaning Services Provider Rep", user.Header);
						break;
					case 3:
						ForthTable = ForthTable.Replace("Management Representative", user.Header);
						break;
					case 4:
						ForthTable = ForthTable.Replace("Peer Review at this Monitor", user.Header);
						break;
					case 5:
						ForthTable = ForthTable.Replace("Public Involvement in this Peer Review", user.Header);
						break;
				}
			}

			// An empty image id leaves {INPUT1} in place until the cleanup below clears it.
			// GetImageData returns an empty string on any lookup failure, which gives a data URI
			// with no payload.
			if (inputImages[0].Length > 0)
			{
				ForthTable = ForthTable.Replace("{INPUT1}", @"<img src=""" +
					string.Format("{0}{1}", "data:image/png;base64, ", GetImageData(inputImages[0])) +
					@"""max-height=""130"" max-width=""360"">");
			}

			// Sign-off names are HTML-encoded before insertion; a null name becomes an empty
			// string.
			ForthTable = ForthTable.Replace("{INPUT2}", WebUtility.HtmlEncode(mReport.NameSignOffUser1));

			if (inputImages[1].Length > 0)
			{
				ForthTable = ForthTable.Replace("{INPUT3}", @"<img src=""" +
					string.Format("{0}{1}", "data:image/png;base64, ", GetImageData(inputImages[1])) +
					@"""max-height=""130"" max-width=""360"">");
			}

			ForthTable = ForthTable.Replace("{INPUT4}", WebUtility.HtmlEncode(mReport.NameSignOffUser2));

			if (inputImages[2].Length > 0)
			{
				ForthTable = ForthTable.Replace("{INPUT5}", @"<img src=""" +
					string.Format("{0}{1}", "data:image/png;base64, ", GetImageData(inputImages[2])) +
					@"""max-height=""130"" max-width=""360"">");
			}

			ForthTable = ForthTable.Replace("{INPUT6}", WebUtility.HtmlEncode(mReport.NameSignOffUser3));

			// SignOffParams[7] drives the peer review cell. "Yes" embeds inputImages[3] and puts
			// SignOffParams[10] in the name cell; null or empty leaves both blank; any other value
			// shows "No" with a blank name. Index 10 is read only in the "Yes" case.
			if (mReport.SignOffParams[7] == "Yes")
			{
				ForthTable = ForthTable.Replace("{INPUT7}", @"<img src=""" +
					string.Format("{0}{1}", "data:image/png;base64, ", GetImageData(inputImages[3])) +
					@"""max-height=""130"" max-width=""360"">").Replace("{INPUT9}", WebUtility.HtmlEncode(mReport.SignOffParams[10]));
			}
			else
			if (string.IsNullOrEmpty(mReport.SignOffParams[7]))
			{
				ForthTable = ForthTable.Replace("{INPUT7}", "").Replace("{INPUT9}", "");
			}
			else
			{
				ForthTable = ForthTable.Replace("{INPUT7}", "No").Replace("{INPUT9}", "");
			}


			// Same three-way rule for public involvement, using SignOffParams[8], inputImages[4]
			// and SignOffParams[11].
			if (mReport.SignOffParams[8] == "Yes")
			{
				ForthTable = ForthTable.Replace("{INPUT8}", @"<img src=""" +
					string.Format("{0}{1}", "data:image/png;base64, ", GetImageData(inputImages[4])) +
					@"""max-height=""130"" max-width=""360"">").Replace("{INPUT10}", WebUtility.HtmlEncode(mReport.SignOffParams[11]));
			}
			else
			if (string.IsNullOrEmpty(mReport.SignOffParams[8]))
			{
				ForthTable = ForthTable.Replace("{INPUT8}", "").Replace("{INPUT10}", "");
			}
			else
			{
				ForthTable = ForthTable.Replace("{INPUT8}", "No").Replace("{INPUT10}", "");
			}

			// Clears image placeholders that stayed because their image id was empty. INPUT2,
			// INPUT4 and INPUT6 to INPUT10 are replaced on every path above, so only slots 1, 3
			// and 5 can still be present.
			ForthTable = ForthTable.Replace("{INPUT1}", "").Replace("{INPUT2}", "").Replace(
				"{INPUT3}", "").Replace("{INPUT4}", "").Replace("{INPUT5}", "");

			// Final order: styled summary, spacer, signatures, spacer, then the grouped room
			// tables.
			return secondRow + secondTable + Break3 + ForthTable + Break3 + someText;
		}

		/// <summary>
		/// Looks up base64 image evidence data by id string. Returns an empty string for a null or
		/// empty id, a string that is not a GUID, missing evidence, or any exception, which is
		/// logged.
		/// </summary>
		string GetImageData(string ImageId)
		{
			try
			{
				if (!string.IsNullOrEmpty(ImageId))
				{
					Guid imageID = default(Guid);

					// TryParse keeps a malformed id from throwing, unlike the Guid.Parse calls
					// used for room photos.
					if (!Guid.TryParse(ImageId, out imageID))
					{
						return string.Empty;
					}

					ImageEvidence evidence = DataManager.Instance.GetImageEvidence(imageID);

					if (evidence != null)
                    {
                        return evidence.Data;
                    }
				}
			}
			catch (Exception err)
			{
				DataManager.Instance.saveErrorLog(err.Message + err.StackTrace);
			}

			return string.Empty;
		}

		/// <summary>
		/// Converts the accumulated sums into ratios and sets the six colours against targetScore.
		/// A 0/0 ratio is NaN and is treated as 1, which is 100%. For example, Domestic at 30 of 40
		/// gives 0.75, compared as 75 against a target of 80, so it turns red.
		/// </summary>
		void setScoresAndColors(out double CurDomesticScore,
		                        out double CurEstatesScore, 
		                        out double CurNursingScore, 
		                        out double CurEnvironmentalScore,
                                out double CurPortersScore,
                                out double CurBedsScore,
		                        decimal targetScore)
		{
			// Plain double division, so dividing by zero does not throw; 0/0 produces the NaN
			// handled below.
			CurDomesticScore = DomesticActualScore / DomesticTotalScore;
			CurEstatesScore = EstatesActualScore / EstatesTotalScore;
			CurNursingScore = NursingActualScore / NursingTotalScore;
			CurEnvironmentalScore = EnvironmentalActualScore / EnvironmentalTotalScore;
			CurPortersScore = PortersActualScore / PortersTotalScore;
            CurBedsScore = BedsActualScore / BedsTotalScore;


            if (double.IsNaN(CurDomesticScore))
			{
				CurDomesticScore = 1;
			}

			if (double.IsNaN(CurEstatesScore))
			{
				CurEstatesScore = 1;
			}

			if (double.IsNaN(CurNursingScore))
			{
				CurNursingScore = 1;
			}

			if (double.IsNaN(CurEnvironmentalScore))
			{
				CurEnvironmentalScore = 1;
			}

            if (double.IsNaN(CurPortersScore))
            {
                CurPortersScore = 1;
            }

            if (double.IsNaN(CurBedsScore))
            {
                CurBedsScore = 1;
            }

            // Fills the threshold fields for the current ward; the colour choices below depend
            // only on targetScore.
            getThresholds(out GreenThreshold, out RedThreshold, out AmberThreshold);

			// Ratios are scaled by 100 because the target is a percentage: 0.92 becomes 92.
			DomesticColor = SetColorBasedOnTagetScore(targetScore, CurDomesticScore * 100);
			EstatesColor = SetColorBasedOnTagetScore(targetScore, CurEstatesScore * 100);
			NursingColor = SetColorBasedOnTagetScore(targetScore, CurNursingScore * 100);
			EnvironmentalColor = SetColorBasedOnTagetScore(targetScore, CurEnvironmentalScore * 100);
            PortersColor = SetColorBasedOnTagetScore(targetScore, CurPortersScore * 100);
            BedsColor = SetColorBasedOnTagetScore(targetScore, CurBedsScore * 100);

        }

		string setColorForScore(
			double GreenThresh, double RedThresh,
			double AmberThresh, double CurScore)
		{
			if (CurScore >= GreenThresh)
			{
				return "#8DB600";
			}
			else if (CurScore >= AmberThresh)
			{
				return "#FFBF00";
			}
			else
			{
				return "#FF0000";
			}
		}

        /// <summary>
        /// Returns green (#8DB600) when CurrentScore, a percentage, is at least the target, and red
        /// (#FF0000) otherwise. Equal scores pass, so 80 against 80 is green.
        /// </summary>
        string SetColorBasedOnTagetScore(
                    decimal TargetScore, double CurrentScore)
        {
            if (CurrentScore >= (double)TargetScore)
            {
                return "#8DB600";
            }
            else
            {
                return "#FF0000";
            }
        }

        /// <summary>
        /// Loads the Green, Red and Amber values for the current ward. Under Optimised sync it
        /// reads Threshold rows from the database, limited to AppID when that is positive;
        /// otherwise it takes the first ThresholdsCollection in the cached hierarchy. It prefers a
        /// row whose ward type matches the ward, falls back to the first row, and leaves all three
        /// at zero when there is no collection or no row.
        /// </summary>
        void getThresholds(out float Green, out float Red, out float Amber)
		{
			var curWard = DataManager.Instance.getWardByID(curWardID, false);

			// All three outputs start at zero so every early exit leaves them defined.
			Green = Red = Amber = 0;

			ThresholdsCollection thresholds = new ThresholdsCollection();
			thresholds.Threshold = new Threshold[] { };

            if (AppConfigurations.SynchType == AppConfigurations.eCAMSyncronisation.Optimised)
            {
				var allThr = DataManager.Instance.mDBManager.GetItems<Threshold, string>();

				long AppId = AppConfigurations.AppID;

				if(AppId > 0)
				{
					thresholds.Threshold = allThr.Where(x => x.fkApplicationID == AppId.ToString()).ToArray();
				}
				else
				{
					thresholds.Threshold = allThr.ToArray();
				}
				
            }
            else
			{
				// The null-conditional skips null entries in the cached hierarchy. The as cast
				// yields null when no collection is present, and the null check below then leaves
				// the zeros.
				thresholds = DataManager.Instance.mCache.mHierarchy.Where(x => x?.GetType() == typeof(ThresholdsCollection)).FirstOrDefault() as ThresholdsCollection;
			}

			if (thresholds != null)
			{
				Threshold thr = null;

				if(curWard != null)
				{
					// A null ward skips this match and goes straight to the first-row fallback.
					thr = thresholds.Threshold.Where(x => x.fkWardTypeId == curWard.fkWardTypeId).FirstOrDefault();
				}

				if(thr == null)
				{
					thr = thresholds.Threshold.FirstOrDefault();
				}

				if (thr == null)
					return;

				// Each value is converted with Convert.ToSingle, so a value that cannot be
				// converted throws out of this method and, through setScoresAndColors, out of
				// getWardReportTables.
				Green = Convert.ToSingle(thr.Green);
				Amber = Convert.ToSingle(thr.Amber);
				Red = Convert.ToSingle(thr.Red);
			}
		}
    }
}
