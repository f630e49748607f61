<?xml version="1.0" encoding="utf-8"?>
<!-- The GSI export's stylesheet (GsiDataExport loads it as the embedded resource Alrinor.Sprout.Data.LandXml.Export.Gsi.LandXmlToGsi.xslt):
     one GSI-16 record per CgPoint of the interim LandXML file, its words in the order of TP_CONTENT
     (11 point id with the record number, 81/82/83 easting/northing/height in millimeters, 41 the point code when it has one). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="ascii" />
  <xsl:param name="TP_CONTENT" select="'11... 81.. 82.. 83..'" />

  <xsl:template match="/">
    <xsl:for-each select="//*[local-name()='CgPoint']">
      <xsl:text>*</xsl:text>
      <xsl:call-template name="words">
        <xsl:with-param name="content" select="normalize-space($TP_CONTENT)" />
        <xsl:with-param name="record" select="position()" />
      </xsl:call-template>
      <xsl:text>&#13;&#10;</xsl:text>
    </xsl:for-each>
  </xsl:template>

  <!-- LandXML point text: northing easting elevation. -->
  <xsl:template name="words">
    <xsl:param name="content" />
    <xsl:param name="record" />
    <xsl:variable name="word" select="substring($content, 1, 2)" />
    <xsl:variable name="text" select="normalize-space(.)" />
    <xsl:choose>
      <xsl:when test="$word = '11'">
        <xsl:value-of select="concat('11', format-number($record, '0000'), '+', substring('0000000000000000', string-length(@name) + 1), @name, ' ')" />
      </xsl:when>
      <xsl:when test="$word = '41' and starts-with($content, '41...6') and @code">
        <xsl:value-of select="concat('41', format-number($record, '0000'), '+', substring('0000000000000000', string-length(@code) + 1), @code, ' ')" />
      </xsl:when>
      <xsl:when test="$word = '81'">
        <xsl:call-template name="distance">
          <xsl:with-param name="word" select="$word" />
          <xsl:with-param name="value" select="substring-before(concat(substring-after($text, ' '), ' '), ' ')" />
        </xsl:call-template>
      </xsl:when>
      <xsl:when test="$word = '82'">
        <xsl:call-template name="distance">
          <xsl:with-param name="word" select="$word" />
          <xsl:with-param name="value" select="substring-before(concat($text, ' '), ' ')" />
        </xsl:call-template>
      </xsl:when>
      <xsl:when test="$word = '83'">
        <xsl:call-template name="distance">
          <xsl:with-param name="word" select="$word" />
          <xsl:with-param name="value" select="substring-after(substring-after($text, ' '), ' ')" />
        </xsl:call-template>
      </xsl:when>
    </xsl:choose>
    <xsl:if test="contains($content, ' ')">
      <xsl:call-template name="words">
        <xsl:with-param name="content" select="substring-after($content, ' ')" />
        <xsl:with-param name="record" select="$record" />
      </xsl:call-template>
    </xsl:if>
  </xsl:template>

  <xsl:template name="distance">
    <xsl:param name="word" />
    <xsl:param name="value" />
    <xsl:if test="string(number($value)) != 'NaN'">
      <xsl:value-of select="concat($word, '..10', substring('+-', 1 + (number($value) &lt; 0), 1), format-number(round(translate($value, '-', '') * 1000), '0000000000000000'), ' ')" />
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
