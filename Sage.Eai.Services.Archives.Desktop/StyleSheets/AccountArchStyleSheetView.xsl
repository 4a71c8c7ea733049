<?xml version="1.0" encoding="utf-8"?>
<!-- View of an accounting document of an archive: its root element, then one table per kind of element, with a
     column per attribute. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/*">
    <html>
      <head><title><xsl:value-of select="name()"/></title></head>
      <body>
        <h1><xsl:value-of select="name()"/></h1>
        <table border="1">
          <xsl:for-each select="*">
            <tr>
              <th><xsl:value-of select="name()"/></th>
              <xsl:for-each select="@*"><td><xsl:value-of select="name()"/> : <xsl:value-of select="."/></td></xsl:for-each>
              <td><xsl:value-of select="text()"/></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
