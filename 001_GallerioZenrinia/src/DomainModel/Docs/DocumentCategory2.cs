/*
 * Entity for a document category belonging to a companies group and a company, with a file-name
 * Pattern and a list of rule ids. IsApplicableToFileName uses the Pattern, and the rule ids are
 * stored as one string that UtilSimpleSerializer converts in the Get/Set pair.
 */
using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;

namespace Gallerio.Zenrinia.DomainModel.Docs;

using global::Zenrinia.Commons.Util;
using System.ComponentModel.DataAnnotations.Schema;

public class DocumentCategory2 : BaseEntity
{
    public DocumentCategory2()
    {
        Name = string.Empty;
    }

    public long IdCompaniesGroup { get; set; }
    public long IdCompany { get; set; }
    public string Name { get; set; }
    public string Pattern { get; set; } = string.Empty;

    public string IdDocumentRulesToApply { get; set; } = string.Empty;

    public override string ToString()
    {
        return Name;
    }

    public override string GetEntityDescription()
    {
        return Name;
    }

    public List<long> GetDocumentRulesToApply()
    {
        return UtilSimpleSerializer.ValuesFromSequence2(IdDocumentRulesToApply, s => long.Parse(s), false);
    }

    public void SetDocumentRulesToApply(ICollection<long> idEmployeeCompetences)
    {
        IdDocumentRulesToApply = UtilSimpleSerializer.ValuesToSequence2(idEmployeeCompetences, null );
    }

    /// <summary>
    /// Matches character by character, ignoring case, and '*' accepts any single character;
    /// characters past the pattern's length are not checked. Example: 'NOM*' accepts 'nom_05.pdf'
    /// and rejects 'NO', which is shorter than 'NOM', the pattern with trailing '*' and spaces
    /// trimmed.
    /// </summary>
    public bool IsApplicableToFileName(string fileName)
    {
        if (string.IsNullOrWhiteSpace(Pattern))
        {
            return false;
        }
        var patternClean = Pattern.TrimEnd('*', ' ');
        if (fileName.Length < patternClean.Length)
        {
            return false;
        }
        for(int i = 0; i < Pattern.Length && i < fileName.Length; i++)
        {
            var chrFromPattern = Pattern[i];
            if (chrFromPattern != '*')
            {
                var chrFromFileName = fileName[i];
                if (chrFromFileName.ToString().ToLower() != chrFromPattern.ToString().ToLower())
                {
                    return false;
                }
            }
        }

        return true;
    }
}
