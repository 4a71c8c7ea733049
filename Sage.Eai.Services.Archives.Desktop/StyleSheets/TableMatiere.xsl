<?xml version="1.0" encoding="utf-8"?>
<!-- Table of contents of an archive, as an HTML page beside the archive's folders: one line per document, with a
     link to its file (rootsummury/itemsummury, each with its label and file). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/rootsummury">
    <html>
      <head>
        <title>Table des matières</title>
        <style>body { background: url(body-bg.png); font-family: sans-serif; } .entete { background: url(entete-bg.jpg); padding: 8px; }</style>
      </head>
      <body>
        <div class="entete"><img src="logo-sage.png" alt=""/><h1>Table des matières</h1>
          <a href="javascript:window.print()"><img src="imprimer.png" alt="Imprimer"/></a></div>
        <table>
          <tr><th>Document</th><th>Fichier</th></tr>
          <xsl:for-each select="itemsummury">
            <tr>
              <td><xsl:value-of select="label"/></td>
              <td><a href="{file}"><xsl:value-of select="file"/></a></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
